using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;

namespace MiniExterm_v2.Subsystems.GameController.Messages
{
    /// <summary>
    /// Sent when the player's swat hits a physics object.
    /// </summary>
    public class MsgSwatDamage : IMessage
    {
        /// <summary>
        /// Where the swat came from (the player's position).
        /// </summary>
        public Vector3 Origin { get; private set; }

        /// <summary>
        /// The object hit.
        /// </summary>
        public IPhysicsComponent Target { get; private set; }

        public MsgSwatDamage(Vector3 origin, IPhysicsComponent target)
            : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.SWAT_DAMAGE)
        {
            Origin = origin;
            Target = target;
        }
    }
}
