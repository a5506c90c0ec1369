/*
 * A SYSTEM-group message of type TIME_EXPIRED with no payload.
 */
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Subsystems.GameController.Messages {
    public class MsgTimeExpired : IMessage {
        public MsgTimeExpired() : base(MESSAGE_GROUP.SYSTEM, MESSAGE_TYPE.TIME_EXPIRED) { }
    }
}
