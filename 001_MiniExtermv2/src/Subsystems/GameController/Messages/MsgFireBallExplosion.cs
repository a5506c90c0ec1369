/*
 * Holds a fireball explosion event tagged EVENTS and FIREBALL_EXPLOSION, carrying only the world
 * position.
 */
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Subsystems.GameController.Messages
{
    public class MsgFireBallExplosion : IMessage
    {
        public Vector3 Position { get; private set; }

        public MsgFireBallExplosion(Vector3 position)
            : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.FIREBALL_EXPLOSION)
        {
            Position = position;
        }
    }
}
