/*
 * Message sent in the system group asking for the storage container.
 */
namespace MiniExterm_v2.Subsystems.GameController.Messages
{
    public class MsgRetrieveStorageContainer : IMessage
    {

        public MsgRetrieveStorageContainer()
            : base(MESSAGE_GROUP.SYSTEM, MESSAGE_TYPE.RETRIEVE_STORAGE_CONTAINER)
        {
           
        }
    }
}
