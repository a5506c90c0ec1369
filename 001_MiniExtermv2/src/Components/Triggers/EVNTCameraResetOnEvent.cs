/*
 * Resets the graphics camera whenever a trigger event carrying this component's ID arrives on the
 * TRIGGERS group; other trigger IDs and message types are ignored, and every matching event resets
 * it again.
 */
using System;

using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.Triggers
{
    public class EVNTCameraResetOnEvent : IComponent
    {
        /// <summary>
        /// Trigger ID to react to, fixed at construction.
        /// </summary>
        int triggerId;
        public EVNTCameraResetOnEvent(int id)
        {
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
                TriggerEventMessage trigMsg = (TriggerEventMessage)message;
                if (trigMsg.ID == this.triggerId)
                {
                    GraphicsEngine.camera.Reset();
                }
            }
        }
    }
}
