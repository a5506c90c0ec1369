/*
 * Grows or shrinks a graphic's source rectangle over time while keeping its X and Y corner. Each
 * Update adds the frame's milliseconds and waits until startTime has passed. It then sets the
 * rectangle's width and height to a blend of start and end, by how far through duration it is.
 * Once the final size is written, the component stops changing anything.
 */
using System;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.AI;

namespace MiniExterm_v2.Components.Graphics
{
    public class GxLinearRevealGraphic : IAiComponent
    {
        private IGraphicsComponent graphic;

        private Vector2 start;
        private Vector2 end;
        private Vector2 delta;

        private double startTime;
        private double duration;

        private double elapsed;

        private Boolean finished;

        public GxLinearRevealGraphic(IGraphicsComponent c, Vector2 start, Vector2 end,
                                            double startTime, double duration)
        {
            this.startTime = startTime;
            this.duration  = duration;

            graphic = c;
            this.start = start;
            this.end = end;
            this.delta = end - start;

            // With a delay, the graphic takes the start size at once, so it does not show at its
            // old size while waiting.
            if(startTime > 0)
            {
                graphic.Source = new Rectangle(graphic.Source.X, graphic.Source.Y,
                                            (int)start.X, (int)start.Y);
            }

            elapsed  = 0;

            finished = false;
        }

        /// <summary>
        /// Only use with an emitter is specified to get same size for all graphics.
        /// </summary>
        public GxLinearRevealGraphic(IGraphicsComponent c, Vector2 start, Vector2 end,
                                            double startTime, double duration, Boolean changeImediately)
        {
            this.startTime = startTime;
            this.duration  = duration;

            graphic = c;

            this.start = start;
            this.end = end;
            this.delta = end - start;

            if(startTime > 0)
            {
                // The early resize happens only when changeImediately is true; otherwise the old
                // size shows until startTime passes.
                if(changeImediately)
                {
                    graphic.Source = new Rectangle(graphic.Source.X, graphic.Source.Y,
                                                (int)start.X, (int)start.Y);
                }
            }

            elapsed = 0;

            finished = false;
        }

        public override Vector3 GetPosition()
        {
            return graphic.Position;
        }

        public override void Update(GameTime time)
        {
            if(!finished)
            {
                elapsed += time.ElapsedGameTime.Milliseconds;

                double weight = (elapsed - startTime) / duration;

                if(weight < 0)
                {
                    weight = 0;
                    return;
                }
                else if(weight > 1)
                {
                    // The frame that passes the end clamps to the end size and sets finished, so
                    // that size is written once and later updates skip everything.
                    finished = true;
                    weight = 1;
                }

                // Example: start (0,32), end (64,32), startTime 200, duration 800 and elapsed 600
                // give weight 0.5 and a 32 by 32 rectangle; the int casts truncate.
                Vector2 curr = (float)(1f - weight) * start + (float)weight * end;

                graphic.Source = new Rectangle(graphic.Source.X, graphic.Source.Y,
                                            (int)curr.X, (int)curr.Y);
            }
        }

        public override void ProcessMessage(IMessage message) { }
    }
}
