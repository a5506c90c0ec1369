/*
 * Slides a position in a straight line from start to end. The move waits startTime ms, takes
 * duration ms, and writes directly into the shared PositionInformationComponent. It can rewind and
 * repeat, or stop at the end point and then flag its entity for disposal.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.AI;

namespace MiniExterm_v2.Components.AI
{
    public class LinearMovementComponent : IAiComponent
    {
        private PositionInformationComponent posInfo;
        private double startTime;
        private double duration;
        private Vector3 start, end;
        private bool finished;
        private bool oscillate;
        private bool dispose;
        private Entity entity;
        private double elapsed;
        private bool repeat;

        public LinearMovementComponent(Entity e, PositionInformationComponent c, Vector3 start, Vector3 end, double startTime, double milliseconds, bool oscillate, bool dispose)
        {
            posInfo = c;
            duration = milliseconds;
            this.start = start;
            this.end = end;
            this.finished = false;
            this.oscillate = oscillate;
            this.startTime = startTime;
            this.dispose = dispose;
            this.entity = e;
            this.repeat = false;
        }

        public LinearMovementComponent(Entity e, PositionInformationComponent c, Vector3 start, Vector3 end, double startTime, double duration, bool oscillate, bool dispose, bool repeat)
        {
            this.entity = e;
            this.posInfo = c;
            this.start = start;
            this.end = end;
            this.startTime = startTime;
            this.duration = duration;
            this.oscillate = oscillate;
            this.dispose = dispose;
            this.repeat = repeat;
        }

        public override Vector3 GetPosition()
        {
            return posInfo.Position;
        }

        /// <summary>
        /// The public setter lets other code seek or rewind the movement clock.
        /// </summary>
        public double Elapsed { get { return elapsed; } set { elapsed = value; } }

        public override void Update(GameTime time)
        {
            if (!finished)
            {
                elapsed += time.ElapsedGameTime.Milliseconds;
                // t is the fraction of the move done. With startTime 500, duration 1000 and
                // elapsed 1000, t is 0.5, so a move from (0,0,0) to (100,0,0) gives (50,0,0).
                // While t is negative the position is not touched.
                double t = (elapsed - startTime) / duration;
                if (t < 0)
                {
                    t = 0;
                    return;
                }
                if (t > 1)
                {
                    if (repeat)
                    {
                        // Rewinding to 0 means the startTime wait happens again before each new
                        // pass. On this frame the position snaps back to start.
                        elapsed = 0;
                        t = 0;
                    }
                    else
                    {
                        finished = true;
                        t = 1;
                    }
                }
                posInfo.Position = (float)(1 - t) * start + (float)t * end;
                return;
            }
            // Disposal is flagged starting on the frame after the end point is written, and again
            // on every later Update.
            if (dispose)
            {
                entity.Dispose = true;
            }
        }

        public override void ProcessMessage(Subsystems.GameController.IMessage message)
        {
        }
    }
}
