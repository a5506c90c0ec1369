/*
 * Counts game time from the first Update and, once startTime ms have passed, linearly moves the
 * shared graphics camera's Zoom from the from value to the to value over duration ms. The last
 * write sets exactly the to value, and after that the component stops touching the camera.
 * GetPosition reports the camera's position.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.AI
{
    /// <summary>
    /// Zooms the camera from one zoom to another from startTime for duration ms, counted from registration
    /// </summary>
    public class CameraZoomComponent : IAiComponent
    {
        private float from;
        private float to;
        private double startTime;
        private double duration;
        private double elapsed;
        private bool finished;

        public CameraZoomComponent(float from, float to, double startTime, double duration)
        {
            this.from = from;
            this.to = to;
            this.startTime = startTime;
            this.duration = duration;
            elapsed = 0;
            finished = false;
        }

        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }

        public override void Update(GameTime time)
        {
            if (finished)
                return;

            elapsed += time.ElapsedGameTime.Milliseconds;
            if (elapsed < startTime)
                return;

            // Share of the zoom done. For example, with startTime 1000, duration 500 and elapsed
            // 1250, t is 0.5, which is halfway between from and to. A duration of 0 or less jumps
            // straight to the end.
            double t = duration > 0 ? (elapsed - startTime) / duration : 1.0;
            // Clamping keeps the zoom from overshooting to when a frame crosses the end time.
            if (t >= 1.0)
            {
                t = 1.0;
                finished = true;
            }
            GraphicsEngine.camera.Zoom = MathHelper.Lerp(from, to, (float)t);
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
