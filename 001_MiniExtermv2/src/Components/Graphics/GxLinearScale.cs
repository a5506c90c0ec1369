/*
 * Scales a graphic linearly. The share of duration past startTime is clamped to 0..1, multiplied
 * by delta and added to startScale. With startTime 0, the constructor applies startScale at once.
 * Otherwise, while the share is 0, the scale is written only if showBeforeScale is set. The
 * component never stops and keeps writing the final scale after the end.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.AI;

namespace MiniExterm_v2.Components.Graphics
{
    /// <summary>
    /// Scales a graphic from startScale to endScale from startTime for duration ms, counted from registration
    /// </summary>
    public class GxLinearScale : IAiComponent
    {
        double scale;
        double duration;
        double startTime;
        float startScale;
        float delta;

        double elapsed;

        bool showBeforeScale;

        IGraphicsComponent graphic;

        bool centered;

        public GxLinearScale(IGraphicsComponent c, float startScale, float endScale, double startTime, double duration, bool showBeforeScale, bool centered = false)
        {
            this.startTime = startTime;
            this.duration = duration;

            this.graphic = c;
            this.startScale = startScale;
            this.delta = endScale - startScale;

            if (startTime == 0)
            {
                graphic.Scale = startScale;
            }

            elapsed = 0;

            this.showBeforeScale = showBeforeScale;
            this.centered = centered;
        }

        public override Vector3 GetPosition()
        {
            return this.graphic.Position;
        }

        public override void Update(GameTime time)
        {
            this.elapsed += time.ElapsedGameTime.Milliseconds;
            // tss holds the value left in scale by the previous frame, which is the added scale
            // delta times share once the block below has run. It is 0 on the first frame.
            float tss = (float)scale;

            // A duration of 0 or less switches from 0 straight to 1 once startTime is reached.
            scale = duration > 0 ? (elapsed - startTime) / duration : (elapsed >= startTime ? 1.0 : 0.0);

            if (scale < 0.0)
                scale = 0.0;
            if (scale > 1.0)
                scale = 1.0;

            if (scale > 0.0 || showBeforeScale)
            {
                scale = delta * scale;
                this.graphic.Scale = (float)scale + startScale;

                if (centered)
                {
                    // Moves the graphic vertically by half its height times the change in added
                    // scale. For example, with Size.Y 100, a previous 0.2 and a current 0.3, it
                    // moves by 5 units.
                    graphic.Position = graphic.Position + new Vector3(0, graphic.Size.Y * ((float)scale - tss) / 2, 0);
                }
            }
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
