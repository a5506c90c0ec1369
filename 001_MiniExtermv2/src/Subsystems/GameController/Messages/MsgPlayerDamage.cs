namespace MiniExterm_v2.Subsystems.GameController
{
    /// <summary>
    /// Sent when an NPC touches the player; damage is in quarter hearts.
    /// </summary>
    public class MsgPlayerDamage : IMessage
    {
        private int damage;

        public MsgPlayerDamage(int damage) : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.PLAYER_DAMAGED) {
            this.damage = damage;
        }

        public int Damage {
            get { return damage; }
        }
    }
}
