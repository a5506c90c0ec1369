/*
 * Event message in group EVENTS, type OPEN_DOOR, that carries the physics component trying to open
 * a door and exposes it read-only through PhysObject.
 */
using MiniExterm_v2.Components;

namespace MiniExterm_v2.Subsystems.GameController.Messages
{
    public class MsgDoorOpenAttempt : IMessage
    {
        IPhysicsComponent po;
        public MsgDoorOpenAttempt(IPhysicsComponent po)
            : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.OPEN_DOOR)
        {
            this.po = po;
        }
        public IPhysicsComponent PhysObject
        {
            get
            {
                return po;
            }
        }
    }
}
