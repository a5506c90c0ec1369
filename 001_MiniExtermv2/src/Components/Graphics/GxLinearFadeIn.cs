/*
 * Timed alpha animation. elapsed accumulates from the first Update, and nothing is written before
 * startTime, so the graphic keeps its current alpha until then. After that, each frame sets Alpha
 * to AlphaAt of the share of duration that has passed. The share is clamped to 1 at the end, and
 * then updating stops. Subclasses change only AlphaAt, as the fade-out does with 1 minus the
 * share.
 */
using Microsoft.Xna.Framework;

using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Graphics
{
    /// <summary>
    /// Fades a graphic in (alpha 0 to 1) from startTime for duration ms, counted from registration
    /// </summary>
    public class GxLinearFadeIn : IAiComponent
    {
        private IGraphicsComponent component;
        private double startTime;
        private double duration;
        private double elapsed;
        private bool finished;

        public GxLinearFadeIn(IGraphicsComponent c, double startTime, double duration)
        {
            this.component = c;
            this.startTime = startTime;
            this.duration = duration;
            this.elapsed = 0;
            this.finished = false;
        }

        public override Vector3 GetPosition()
        {
            return this.component.Position;
        }

        public override void Update(GameTime time)
        {
            if (this.finished)
                return;

            this.elapsed += time.ElapsedGameTime.Milliseconds;
            if (this.elapsed < this.startTime)
                return;

            // For example, with startTime 200, duration 400 and elapsed 400, the ratio is 0.5. A
            // duration of 0 or less finishes at once.
            double ratio = this.duration > 0 ? (this.elapsed - this.startTime) / this.duration : 1.0;
            if (ratio >= 1.0)
            {
                ratio = 1.0;
                this.finished = true;
            }
            this.component.Alpha = AlphaAt(ratio);
        }

        /// <summary>The alpha at this share of the fade</summary>
        protected virtual float AlphaAt(double ratio)
        {
            return (float)ratio;
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
