/*
 * Makes a graphics component fully opaque when a trigger event with the given ID arrives. It never
 * hides the component again, and repeated triggers just set Alpha to 1 again.
 */
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Triggers
{
    public class GxShowOnEvent : IComponent
    {
        IGraphicsComponent component;
        int triggerId;

        public GxShowOnEvent(IGraphicsComponent c, int id)
        {
            this.component = c;
            this.triggerId = id;
        }

        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.TRIGGERS);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Type == MESSAGE_TYPE.TRIGGER_EVENT)
            {
                // The direct cast assumes every TRIGGER_EVENT message is a TriggerEventMessage;
                // any other class would throw InvalidCastException.
                TriggerEventMessage m = (TriggerEventMessage) message;
                if (m.ID == this.triggerId)
                {
                    this.component.Alpha = 1.0f;
                }
            }
        }
    }
}
