/*
 * An EVENTS-group message of type BLOCK_PUSH_EVENT that carries a push direction, a distance and
 * the physics component being pushed. All three are read-only after construction.
 */
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Subsystems.Physics {
    public class MsgBlockPush : IMessage {
        public enum MoveDirection { LEFT, RIGHT, DOWN, UP };

        private MoveDirection moveDir;
        private int distance;
        private Components.IPhysicsComponent obj;

        /// <summary>
        /// The parameter order is direction, distance, component; no unit for distance is defined
        /// here.
        /// </summary>
        public MsgBlockPush(MoveDirection dir, int distance, Components.IPhysicsComponent obj) : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.BLOCK_PUSH_EVENT) {
            this.moveDir = dir;
            this.obj = obj;
            this.distance = distance;
        }

        public MoveDirection Direction {
            get { return this.moveDir; }
        }

        public int Distance {
            get { return this.distance; }
        }

        public Components.IPhysicsComponent Block {
            get { return this.obj; }
        }
    }
}
