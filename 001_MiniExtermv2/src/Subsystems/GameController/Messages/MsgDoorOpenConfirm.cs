/*
 * An EVENTS-group message of type OPEN_DOOR_CONFIRM that carries a physics component, exposed
 * read-only as PhysObject.
 */
using MiniExterm_v2.Components;

namespace MiniExterm_v2.Subsystems.GameController.Messages {
    public class MsgDoorOpenConfirm : IMessage {
        private IPhysicsComponent po;

        public MsgDoorOpenConfirm(IPhysicsComponent po) : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.OPEN_DOOR_CONFIRM) {
            this.po = po;
        }

        public IPhysicsComponent PhysObject {
            get { return this.po; }
        }
    }
}
