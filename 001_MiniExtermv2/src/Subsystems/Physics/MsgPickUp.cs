using MiniExterm_v2.Components.Physics;

namespace MiniExterm_v2.Subsystems.Physics
{
    /// <summary>
    /// Sent when the player picks up a carryable block.
    /// </summary>
    public class MsgPickUp : MiniExterm_v2.Subsystems.GameController.IMessage
    {
        /// <summary>
        /// Set only by the constructor and exposed read-only, so every handler of one message sees
        /// the same block the sender passed.
        /// </summary>
        private PxCarryableBlock block;

        public MsgPickUp(PxCarryableBlock block) : base(MiniExterm_v2.Subsystems.GameController.MESSAGE_GROUP.EVENTS, MiniExterm_v2.Subsystems.GameController.MESSAGE_TYPE.PICK_UP_BLOCK)
        {
            this.block = block;
        }

        /// <summary>
        /// The block picked up.
        /// </summary>
        public PxCarryableBlock Block
        {
            get { return block; }
        }
    }
}
