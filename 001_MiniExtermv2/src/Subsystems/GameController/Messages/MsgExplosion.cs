/*
 * Carries an explosion event's kind, radius, damage and world position as a message tagged with
 * the EVENTS group and the EXPLOSION type. Only the constructor writes these values, and the
 * read-only properties expose them to the message's handlers.
 */
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Subsystems.GameController
{
    public class MsgExplosion : IMessage
    {
        public enum ExplosionType { POT, BOMB, FIREBALL };

        private Vector3 position;
        private ExplosionType explosionType;
        private float radius;
        private int damage;

        /// <summary>
        /// The parameter order differs from the field order: the explosion kind comes first and the
        /// position comes last.
        /// </summary>
        public MsgExplosion(ExplosionType type, float radius, int damage, Vector3 position) : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.EXPLOSION) {
            this.radius = radius;
            this.damage = damage;
            this.position = position;
            explosionType = type;
        }

        public float Radius {
            get { return radius; }
        }

        public int Damage {
            get { return damage; }
        }

        public ExplosionType Explosion {
            get { return explosionType; }
        }

        public Vector3 Position {
            get { return position; }
        }
    }
}
