/*
 * Defines a message with no payload, fixed to the EVENTS group and THROW_EVENT type.
 */
namespace MiniExterm_v2.Subsystems.Physics
{
    public class MsgThrow : MiniExterm_v2.Subsystems.GameController.IMessage
    {
        public MsgThrow() : base(MiniExterm_v2.Subsystems.GameController.MESSAGE_GROUP.EVENTS, MiniExterm_v2.Subsystems.GameController.MESSAGE_TYPE.THROW_EVENT)
        {

        }
    }
}
