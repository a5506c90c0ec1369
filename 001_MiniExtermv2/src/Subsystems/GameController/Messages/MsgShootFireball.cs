using System.Linq;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;

namespace MiniExterm_v2.Subsystems.GameController.Messages
{
    /// <summary>
    /// Message used to shoot a fireball
    /// </summary>
    public class MsgShootFireball : IMessage
    {
        /// <summary>
        /// The position from which this fireball originated in 3D world space.
        /// </summary>
        public Vector3 Position { get; private set; }

        /// <summary>
        /// The forward facing direction of this fireball in 3D world space.
        /// </summary>
        public Vector3 Direction { get; private set; }

        /// <summary>
        /// The sender of this message.
        /// </summary>
        public IPhysicsComponent Sender { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public MsgShootFireball(Vector3 origin, Vector3 direction, IPhysicsComponent sender)
            : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.FIREBALL_SHOOT)
        {
            // Setters are private, so position, direction and sender are fixed once the message is
            // built, and every handler sees the same values.
            this.Position = origin;
            // Direction is stored as given, without normalizing, so its length reaches handlers
            // unchanged.
            this.Direction = direction;
            this.Sender = sender;
        }
    }
}
