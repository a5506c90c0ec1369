/*
 * Payload-free message posted in the SYSTEM group with type LOADING_DONE.
 */
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components
{
    public class LoadingDoneMessage : IMessage
    {
        public LoadingDoneMessage()
            : base(MESSAGE_GROUP.SYSTEM, MESSAGE_TYPE.LOADING_DONE)
        {

        }
    }
}
