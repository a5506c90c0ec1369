/*
 * An EVENTS-group message of type OPEN_ITEM_JAR that carries two physics components, the object
 * and the player. They are exposed read-only through PhysicsObject and PlayerObject.
 */
using MiniExterm_v2.Components;

namespace MiniExterm_v2.Subsystems.GameController
{
    public class MsgOpenItemJar : IMessage
    {
        IPhysicsComponent obj;
        IPhysicsComponent player;

        public MsgOpenItemJar(IPhysicsComponent obj, IPhysicsComponent player)
            : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.OPEN_ITEM_JAR)
        {
            this.obj = obj;
            this.player = player;
        }

        public IPhysicsComponent PhysicsObject { get { return obj; } }
        public IPhysicsComponent PlayerObject { get { return player; } }
    }
}
