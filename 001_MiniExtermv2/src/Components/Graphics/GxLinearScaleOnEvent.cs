/*
 * Scales a graphic linearly from a start scale to an end scale, beginning only once a trigger
 * event with a matching id arrives. Register subscribes it to the TRIGGERS message group and
 * ProcessMessage latches the triggered flag. After that, each Update advances the elapsed time and
 * writes the interpolated scale into the shared graphics component, optionally shifting its
 * position vertically as well.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Components.AI;

namespace MiniExterm_v2.Components.Graphics
{
    public class GxLinearScaleOnEvent : IAiComponent
    {
        /// <summary>
        /// Holds the progress fraction partway through Update but ends holding delta times that
        /// fraction, which the next Update reads back as the previous scale offset.
        /// </summary>
        double scale;
        double duration;
        /// <summary>
        /// Delay measured from the trigger, in the milliseconds that elapsed accumulates; elapsed
        /// only grows after triggering.
        /// </summary>
        double startTime;
        float startScale;
        float endScale;
        float delta;

        double elapsed;

        bool showBeforeScale;

        IGraphicsComponent graphic;

        bool centered;
        private int triggerId;
        private bool triggered = false;

        public GxLinearScaleOnEvent(int id, IGraphicsComponent  c, float startScale, float endScale, double startTime, double duration, bool showBeforeScale)
        {
            this.startTime = startTime;
            this.duration = duration;
            
            this.graphic = c;
            this.startScale = startScale;
            this.endScale = endScale;
            this.delta = endScale - startScale;

            // With no delay the graphic is set to startScale immediately, before any trigger
            // arrives.
            if (startTime == 0)
            {
                graphic.Scale = startScale;
            }

            elapsed = 0;

            this.showBeforeScale = showBeforeScale;

            this.centered = false;
            triggerId = id;
        }
        public GxLinearScaleOnEvent(int id, IGraphicsComponent c, float startScale, float endScale, double startTime, double duration, bool showBeforeScale, bool centered)
        {
            this.startTime = startTime;
            this.duration = duration;

            this.graphic = c;
            this.startScale = startScale;
            this.endScale = endScale;
            this.delta = endScale - startScale;

            if (startTime == 0)
            {
                graphic.Scale = startScale;
            }

            elapsed = 0;

            this.showBeforeScale = showBeforeScale;

            this.centered = centered;
            triggerId = id;
        }

        public override Vector3 GetPosition()
        {
            return this.graphic.Position;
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
            if(triggered)
            {
                this.elapsed += time.ElapsedGameTime.Milliseconds;
                float tss = (float)scale;

                // Example: startScale 1, endScale 2, startTime 100, duration 400 and elapsed 300
                // give (300 - 100) / 400 = 0.5, so the graphic scale becomes 1 + 1 * 0.5 = 1.5.
                scale = (elapsed - startTime) / duration;

                if (scale < 0.0)
                    scale = 0.0;
                if (scale > 1.0)
                    scale = 1.0;

                // Before the delay passes the fraction is clamped to 0, and the graphic is left
                // untouched unless showBeforeScale asks for startScale to be applied already.
                if (scale > 0.0 || showBeforeScale)
                {
                    scale = delta * scale;
                    this.graphic.Scale = (float)scale + startScale;

                    float finalScale = (float)scale;

                    if (centered)
                    {
                        Vector3 change = new Vector3();
                        if (delta > 0)
                        {
                            // Moves Y by half the height times this frame's change in scale
                            // offset; tss holds last frame's offset, so the per-frame shifts add
                            // up to half of Size.Y times the total scale change.
                            change = new Vector3(0, graphic.Size.Y * (finalScale - tss) / 2, 0);
                        }
                        else
                        {
                            change = new Vector3(0, graphic.Size.Y * (finalScale - tss) / 2, 0);
                        }

                        graphic.Position = graphic.Position + change;
                    }
                }
            }
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Type == MESSAGE_TYPE.TRIGGER_EVENT)
            {
                TriggerEventMessage m = (TriggerEventMessage)message;
                if (m.ID == triggerId)
                {
                    // The flag is never cleared, so later matching triggers have no further
                    // effect.
                    triggered = true;
                }
            }
        }
    }
}
