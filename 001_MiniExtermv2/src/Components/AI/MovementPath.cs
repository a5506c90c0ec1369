/*
 * Drives a shared PositionInformationComponent along control points added through AddControlPoint.
 * The code takes Path[0] and the last entry as the start and end, and searches segments in list
 * order, so it assumes ascending StartTime. Each Update adds frame time to elapsed. The position
 * holds at the first point before its time, blends linearly across the pair that brackets elapsed,
 * and holds at the last point after its time. When not looping, Finish runs once: it posts
 * messageWhenDone through GameController and may flag the entity for disposal.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.AI
{
    /// <summary>
    /// Moves a position along control points, interpolating linearly between their start times (ms from registration).
    /// At the end it loops, or posts its message and can delete the entity.
    /// </summary>
    public class MovementPath : IAiComponent
    {
        /// <summary>
        /// A point of the path and the time (ms) it is reached
        /// </summary>
        public class ControlPoint
        {
            public Vector3 Position;
            public float StartTime;
        }

        private Entity entity;
        private PositionInformationComponent posInfo;
        private bool loop;
        private bool deleteEntityWhenDone;
        private IMessage messageWhenDone;
        private float elapsed;
        private bool finished;

        public List<ControlPoint> Path { get; private set; }

        public MovementPath(Entity entity, PositionInformationComponent posInfo, bool loop, bool deleteEntityWhenDone, IMessage messageWhenDone)
        {
            this.entity = entity;
            this.posInfo = posInfo;
            this.loop = loop;
            this.deleteEntityWhenDone = deleteEntityWhenDone;
            this.messageWhenDone = messageWhenDone;
            Path = new List<ControlPoint>();
            elapsed = 0;
            finished = false;
        }

        public void AddControlPoint(ControlPoint cp)
        {
            Path.Add(cp);
        }

        public override Vector3 GetPosition()
        {
            return posInfo.Position;
        }

        public override void Update(GameTime time)
        {
            if (finished)
                return;

            // An empty path finishes on the first Update, so the done message is still posted.
            if (Path.Count == 0)
            {
                Finish();
                return;
            }

            elapsed += time.ElapsedGameTime.Milliseconds;

            ControlPoint first = Path[0];
            ControlPoint last = Path[Path.Count - 1];

            // The end is reached, so the position snaps to the last point. Looping rewinds elapsed
            // by the path's length. For example, with points at 0 and 2000 and elapsed 2100,
            // elapsed becomes 100. A looping path whose last time is not after its first stays on
            // the last point forever.
            if (elapsed >= last.StartTime)
            {
                posInfo.Position = last.Position;
                if (loop && last.StartTime > first.StartTime)
                    elapsed -= last.StartTime - first.StartTime;
                else if (!loop)
                    Finish();
                return;
            }

            if (elapsed <= first.StartTime)
            {
                posInfo.Position = first.Position;
                return;
            }

            // Finds the first segment whose end time is still ahead. For example, with points at
            // 0, 1000 and 3000 and elapsed 2000, the segment is the second one and the weight is
            // (2000-1000)/2000 = 0.5. Equal times give weight 1, which avoids a division by zero.
            for (int i = 0; i < Path.Count - 1; i++)
            {
                ControlPoint a = Path[i];
                ControlPoint b = Path[i + 1];
                if (elapsed < b.StartTime)
                {
                    float span = b.StartTime - a.StartTime;
                    float weight = span > 0 ? MathHelper.Clamp((elapsed - a.StartTime) / span, 0f, 1f) : 1f;
                    posInfo.Position = Vector3.Lerp(a.Position, b.Position, weight);
                    return;
                }
            }
        }

        private void Finish()
        {
            // Setting finished first means the message and the disposal each happen only once.
            finished = true;
            if (messageWhenDone != null)
                GameController.AddMessage(messageWhenDone);
            if (deleteEntityWhenDone && entity != null)
                entity.Dispose = true;
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
