/*
 * Fades an image's alpha up and down in cycles. GxPulsateOnMsg subscribes to a message group in
 * Register and waits for one message matching both group and type. From then on it loops from
 * minAlpha up to 1 and back over two pulseTime spans, without stopping. GxPulsate pulses from 0 to
 * 1 and back straight away, and after duration it sets alpha to 1 and unregisters itself.
 */
using System;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Components.Graphics
{
    public class GxPulsateOnMsg : IAiComponent
    {
        private IGraphicsComponent img;
        private double pulseTime;
        private double elapsed;
        private MESSAGE_GROUP group;
        private MESSAGE_TYPE type;
        private float minAlpha;

        /// <summary>
        /// Set by a matching message and never cleared here, so once started the pulsing goes on.
        /// </summary>
        private Boolean triggered;

        public GxPulsateOnMsg(IGraphicsComponent img, double time, float minAlpha,
                                MESSAGE_GROUP group, MESSAGE_TYPE type)
        {
            this.img   = img;
            pulseTime  = time;
            elapsed    = 0;
            this.group = group;
            this.type = type;
            triggered = false;
            this.minAlpha = minAlpha;
        }

        public override Vector3 GetPosition()
        {
            return img.Position;
        }

        public override void Update(GameTime time)
        {
            if(triggered)
            {
                elapsed += time.ElapsedGameTime.Milliseconds;

                if(elapsed < pulseTime)
                {
                    // Increases Alpha
                    double weight = (elapsed) / (pulseTime);
                    
                    // Example: minAlpha 0.4, pulseTime 500 and elapsed 250 give weight 0.5 and
                    // alpha 0.7; elapsed 750 on the way down gives the same.
                    float alpha = (((1.0f) - minAlpha) * (float)(weight)) + (minAlpha);

                    img.Alpha = alpha;
                }
                else if(elapsed < pulseTime * 2.0)
                {
                    // Decreases alpha
                    double weight = 1.0 - (elapsed - pulseTime) / (pulseTime);

                    float alpha = (((1.0f) - minAlpha) * (float)(weight)) + (minAlpha);

                    img.Alpha = alpha;
                }
                else
                {
                    // Past two spans the cycle restarts at minAlpha, and any time beyond the
                    // second span is dropped.
                    elapsed = 0;
                    img.Alpha = minAlpha;
                }
            }
        }

        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, group);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            if(message.Group == group && message.Type == type)
            {
                triggered = true;
            }
        }
    }

    public class GxPulsate : IAiComponent
    {
        private IGraphicsComponent img;
        private double pulseTime;
        private double elapsed;

        private double duration;
        /// <summary>
        /// Unlike elapsed, which resets each cycle, this keeps counting, so it measures the whole
        /// life of the effect against duration.
        /// </summary>
        private double totalElapsed;

        public GxPulsate(IGraphicsComponent img, double cycle, double duration)
        {
            this.img = img;
            pulseTime = cycle;
            elapsed = 0;
            totalElapsed = 0;
            this.duration = duration;
        }

        public override Vector3 GetPosition()
        {
            return img.Position;
        }

        public override void Update(GameTime time)
        {
            elapsed += time.ElapsedGameTime.Milliseconds;
            totalElapsed += time.ElapsedGameTime.Milliseconds;

            if(elapsed < pulseTime)
            {
                // Increases Alpha
                double weight = (elapsed) / (pulseTime);

                // There is no floor here: alpha goes all the way to 0, e.g. cycle 300 and elapsed
                // 150 give 0.5.
                img.Alpha = (float)weight;
            }
            else if(elapsed < pulseTime * 2.0)
            {
                // Decreases alpha
                double weight = 1.0 - (elapsed - pulseTime) / (pulseTime);

                img.Alpha = (float)weight;
            }
            else
            {
                // On the reset frame, alpha keeps whatever the falling half last wrote.
                elapsed = 0;
            }

            if(totalElapsed > duration)
            {
                // Ends fully visible, so the image does not stay half faded after the effect
                // removes itself.
                img.Alpha = 1.0f;
                UnRegister();
            }
        }

        public override void ProcessMessage(IMessage message) { }
    }
}
