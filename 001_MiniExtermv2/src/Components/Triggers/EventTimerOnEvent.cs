/*
 * Waits for a trigger-event message carrying a chosen start ID, then counts elapsed game time and
 * posts a trigger-event message with another ID through GameController once the delay has passed.
 * ProcessMessage only arms the timer and Update does the counting and firing. With reset, firing
 * disarms the timer so a later start message can run it again.
 */
#define END_CAPTURE
using System;

using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.Triggers
{
    public class EventTimerOnEvent : IAiComponent
    {
        double elapsed;
        double duration;
        int emitId;
        bool triggered;
        bool started;
        int startId;
        /// <summary>
        /// When true, firing puts the timer back into its idle state; when false, it fires once and
        /// then stays started but silent.
        /// </summary>
        bool reset;

        public EventTimerOnEvent(int startTriggerId, double delayMilliseconds, int emitTriggerId, bool reset = false)
        {
            elapsed = 0;
            duration = delayMilliseconds;
            emitId = emitTriggerId;
            startId = startTriggerId;
            triggered = false;
            started = false;
            this.reset = reset;
        }
        public override Vector3 GetPosition()
        {
            // doesn't matter... updated camera position is all we care about.
            return GraphicsEngine.camera.Position;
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

        public override void Update(GameTime time)
        {
            if (started)
            {
                elapsed += time.ElapsedGameTime.TotalMilliseconds;

                // The comparison is strict: with 16 ms frames and a 100 ms delay it fires on the
                // seventh update (112 > 100), not the sixth (96).
                if (!triggered && elapsed > duration)
                {
                    triggered = true;
                    elapsed = 0;
                    TriggerEventMessage message = new TriggerEventMessage(emitId);
                    GameController.AddMessage(message);
                    
                    if (reset)
                    {
                        elapsed = 0;
                        triggered = false;
                        started = false;
                        return;
                    }
                }
            }
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Type == MESSAGE_TYPE.TRIGGER_EVENT)
            {
                // A start message that arrives while the timer is already running does not restart
                // the count.
                if (((TriggerEventMessage)message).ID == startId)
                    started = true;
            }

        }
    }
}
