namespace MiniExterm_v2.Subsystems.GameController.Messages
{
    /// <summary> Sent in the system group when a profile has finished loading.
    public class MsgProfileLoadDone : IMessage
    {
        /// <summary> The save slot that was loaded.
        public int SaveNum { get; set; }

        /// <summary> Message announcing that the given save slot has been loaded.
        public MsgProfileLoadDone(int saveNum)
            : base(MESSAGE_GROUP.SYSTEM, MESSAGE_TYPE.PROFILE_LOAD_DONE)
        {
            // No range check is done here; any slot number passes through as given.
            SaveNum = saveNum;
        }
    }
}
