/*
 * Carries a numeric trigger id in the TRIGGERS group with type TRIGGER_EVENT. Receivers compare ID
 * with their own id to decide whether to react.
 */
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Triggers {
    public class TriggerEventMessage : IMessage {
        private int id;

        public TriggerEventMessage(int id) : base(MESSAGE_GROUP.TRIGGERS, MESSAGE_TYPE.TRIGGER_EVENT) {
            this.id = id;
        }

        public int ID {
            get { return id; }
        }
    }
}
