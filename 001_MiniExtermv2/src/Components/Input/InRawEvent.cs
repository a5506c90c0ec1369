/*
 * Turns raw input into trigger events. Each INPUT_RAW message whose state for the configured
 * action has the DOWN bit set posts a TriggerEventMessage carrying the stored event id. Register
 * subscribes the component to the INPUT group, and UnRegister removes it.
 */
using System;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Components.Triggers;

namespace MiniExterm_v2.Components.Input
{
    public class InRawEvent : IComponent
    {
        InputEngine.Action action;
        int eventId;

        public InRawEvent(InputEngine.Action action, int eventId)
        {
            this.action = action;
            this.eventId = eventId;
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Type == MESSAGE_TYPE.INPUT_RAW)
            {
                var msg = message as InputEngine.RawInputMessage;
                if (msg != null)
                {
                    // The event is posted for every raw message in which the bit is set, so the
                    // same action can post many events.
                    if ((msg.states[(int)action] & (int)InputEngine.BUTTON.DOWN) > 0)
                    {
                        TriggerEventMessage msgevent = new TriggerEventMessage(eventId);
                        GameController.AddMessage(msgevent);
                    }
                }
            }
        }

        public override void Register()
        {
            GameController.RegisterComponent(this, MESSAGE_GROUP.INPUT);
            base.Register();
        }

        public override void UnRegister()
        {
            GameController.UnRegister(this);
            base.UnRegister();
        }
    }
}
