namespace MiniExterm_v2.Subsystems.GameController.Messages
{
    /// <summary>
    /// Starts the victory sequence: the game pauses, the banner shows and the player celebrates.
    /// </summary>
    public class MsgVictorySequence : IMessage
    {
        /// <summary>
        /// Carries no data: GameController pauses AI and adds the end banner from the type alone.
        /// </summary>
        public MsgVictorySequence()
            : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.VICTORY_SEQUENCE)
        { }
    }
}
