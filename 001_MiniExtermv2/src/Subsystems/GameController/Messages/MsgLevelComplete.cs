/*
 * A message with no payload, tagged EVENTS and LEVEL_COMPLETE, so its type alone carries meaning.
 */
namespace MiniExterm_v2.Subsystems.GameController.Messages
{
    public class MsgLevelComplete : IMessage
    {
        public MsgLevelComplete() : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.LEVEL_COMPLETE) { }
    }
}
