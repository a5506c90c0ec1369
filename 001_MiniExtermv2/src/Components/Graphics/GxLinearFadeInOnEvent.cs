/*
 * Fades a graphics component's alpha from 0 to 1 once a trigger event with a matching ID arrives.
 * ProcessMessage arms the fade and zeroes the clock. Each later Update adds frame time, waits out
 * the startTime delay, then sets Alpha linearly over duration milliseconds and disarms itself at
 * full opacity. A repeated matching trigger restarts the whole fade.
 */
using System;

using Microsoft.Xna.Framework;

using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Graphics
{
    public class GxLinearFadeInOnEvent : IAiComponent
    {
        private IGraphicsComponent component;
        private double startTime;
        private double duration;
        /// <summary>
        /// Milliseconds since the last matching trigger, including the startTime delay.
        /// </summary>
        private double elapsed;
        private int triggerId;
        private bool triggered;

        public GxLinearFadeInOnEvent(int id, IGraphicsComponent c,
            double startTime, double duration = 0)
        {
            this.component = c;
            this.startTime = startTime;
            this.duration = duration;
            this.elapsed = 0;
            this.triggered = false;
            this.triggerId = id;
        }

        public override Vector3 GetPosition()
        {
            return this.component.Position;
        }

        public override void Update(GameTime time)
        {
            if (this.triggered)
            {
                this.elapsed += time.ElapsedGameTime.Milliseconds;
                // Example: startTime 500, duration 1000 and elapsed 1000 give (1000 - 500) / 1000
                // = 0.5 alpha; a zero duration jumps straight to full alpha once elapsed passes
                // startTime.
                double ratio = ((this.elapsed - this.startTime) / this.duration);
                if (ratio < 0.0)
                {
                    ratio = 0.0f;
                    // During the delay Alpha is left untouched, so the component keeps whatever
                    // alpha it had until the ramp begins.
                    return;
                }
                else if (ratio > 1.0)
                {
                    ratio = 1.0;
                    // Clamped to full opacity and disarmed, so later Updates stop writing Alpha
                    // until another matching trigger.
                    this.triggered = false;
                }
                this.component.Alpha = (float)ratio;
            }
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
                Triggers.TriggerEventMessage msg = (Triggers.TriggerEventMessage)message;
                if (msg.ID == this.triggerId)
                {
                    this.triggered = true;
                    this.elapsed = 0;
                }
            }
        }
    }
}
