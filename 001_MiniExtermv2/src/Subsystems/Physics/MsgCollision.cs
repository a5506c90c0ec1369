/*
 * A PHYSICS-group message naming the two physics components of one collision; First and Second can
 * be reassigned after creation.
 */
using MiniExterm_v2.Components;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Subsystems.Physics
{
    public class MsgCollision : IMessage
    {
        public IPhysicsComponent First { get; set; }
        public IPhysicsComponent Second { get; set; }

        public MsgCollision(IPhysicsComponent first, IPhysicsComponent second)
            : base(MESSAGE_GROUP.PHYSICS, MESSAGE_TYPE.COLLISION_EVENT)
        {
            First = first;
            Second = second;
        }
    }
}
