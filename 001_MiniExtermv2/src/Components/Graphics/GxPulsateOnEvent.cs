/*
 * Waits for a TRIGGER_EVENT with its trigger id on the TRIGGERS group. After a further startTime
 * ms, it drives the image's Alpha in a triangle wave between minAlpha and 1, with a period of
 * twice pulseTime, for as long as it stays registered. Before the trigger, the alpha is left
 * untouched. A repeated matching trigger resets elapsed and restarts the delay.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Graphics
{
    /// <summary>
    /// After a trigger and a delay, pulses a graphic's alpha between minAlpha and 1, pulseTime ms each way
    /// </summary>
    public class GxPulsateOnEvent : IAiComponent
    {
        private IGraphicsComponent img;
        private double startTime;
        private double pulseTime;
        private double elapsed;
        private float minAlpha;
        private int triggerId;
        private bool triggered;

        public GxPulsateOnEvent(IGraphicsComponent img, double startTime, double pulseTime, float minAlpha, int triggerId)
        {
            this.img = img;
            this.startTime = startTime;
            this.pulseTime = pulseTime;
            this.minAlpha = minAlpha;
            this.triggerId = triggerId;
            elapsed = 0;
            triggered = false;
        }

        public override Vector3 GetPosition()
        {
            return img.Position;
        }

        public override void Update(GameTime time)
        {
            if (!triggered)
                return;

            elapsed += time.ElapsedGameTime.Milliseconds;
            if (elapsed < startTime)
                return;

            // For example, with pulseTime 500 and minAlpha 0.2, being 1250 ms past the start gives
            // phase 250 and weight 0.5, so alpha is 0.6. Phase 750 also gives 0.5, but on the way
            // down. Phase 0 is minAlpha and phase 500 is 1.
            double phase = (elapsed - startTime) % (pulseTime * 2.0);
            double weight = phase < pulseTime ? phase / pulseTime : 1.0 - (phase - pulseTime) / pulseTime;
            img.Alpha = ((1.0f - minAlpha) * (float)weight) + minAlpha;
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
            // The type is checked before the cast, so other messages in the trigger group are
            // skipped.
            if (message.Type == MESSAGE_TYPE.TRIGGER_EVENT && ((TriggerEventMessage)message).ID == triggerId)
            {
                triggered = true;
                elapsed = 0;
            }
        }
    }
}
