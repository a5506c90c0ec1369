/*
 * Payload-free message posted in the SYSTEM group with type RESUME_GAME.
 */
namespace MiniExterm_v2.Subsystems.GameController.Messages
{
    public class MsgResumeGame : IMessage
    {
        public MsgResumeGame() :
            base(MESSAGE_GROUP.SYSTEM, MESSAGE_TYPE.RESUME_GAME)
        {
        }
    }
}
