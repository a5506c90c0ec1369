namespace MiniExterm_v2.Subsystems.GameController.Messages
{
    /// <summary>
    /// Sent in the system group when the storage container has been retrieved
    /// (MonoGame has no XNA storage: the container may be null).
    /// </summary>
    public class MsgStorageContainer : IMessage
    {
        /// <summary>
        /// The storage container retrieved.
        /// </summary>
        public object Container { get; private set; }

        /// <summary>
        /// No branch in GameController handles this type, so it goes straight to the SYSTEM group's
        /// components.
        /// </summary>
        public MsgStorageContainer(object container)
            : base(MESSAGE_GROUP.SYSTEM, MESSAGE_TYPE.STORAGE_CONTAINER_RETRIEVED)
        {
            Container = container;
        }
    }
}
