/*
 * Hides a graphics component the first time a trigger event with a matching ID arrives.
 * Registering subscribes it to trigger-group messages, and ProcessMessage checks the message type,
 * then the ID, before setting the component's alpha to zero.
 */
using System;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Triggers
{
    public class HideOnEvent : IComponent
    {
        private IGraphicsComponent component;
        private int triggerId;

        public HideOnEvent(IGraphicsComponent c, int id)
        {
            component = c;
            triggerId = id;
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
                // The cast is safe only because messages of type TRIGGER_EVENT are
                // TriggerEventMessage instances. Events for other IDs are ignored, and nothing
                // here restores the alpha.
                TriggerEventMessage m = (TriggerEventMessage)message;
                if (m.ID == triggerId)
                {
                    component.Alpha = 0;
                }
            }
        }
    }
}
