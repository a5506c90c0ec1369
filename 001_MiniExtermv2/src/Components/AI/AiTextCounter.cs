/*
 * Shows a number in a GxText that counts from a start value to an end value at a set rate per
 * second, after a starting delay. Each Update adds the frame's milliseconds to a total clock. Once
 * that clock passes startTime, a second accumulator gathers time until it is worth at least one
 * whole step. That step is applied and the accumulator restarts. The direction is fixed in the
 * constructor. The value is clamped at the end value, and counting then stops for good.
 */
using MiniExterm_v2.Components.Graphics;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Audio;

namespace MiniExterm_v2.Components.AI {
    public class AiTextCounter : IAiComponent {
        private int start;
        private int end;
        private int curr;

        private int deltaPerSecond;

        private GxText text;

        private long elapsed;
        /// <summary>
        /// Holds time not yet turned into a whole step, so slow rates still advance.
        /// </summary>
        private long elapsed2;
        private long startTime;
        private bool done;

        private bool countUp;

        public AiTextCounter(GxText txt, int start, int end, int deltaPerSecond, long startTime) {
            this.start = start;
            this.end = end;
            this.curr = start;

            this.deltaPerSecond = deltaPerSecond;
            this.text = txt;
            this.startTime = startTime;
            this.elapsed = 0;
            this.elapsed2 = 0;

            this.done = false;

            // Equal start and end count down. The first whole step then passes the end and clamps
            // at once.
            if (start < end) {
                this.countUp = true;
            } else {
                this.countUp = false;
            }
        }

        public override Vector3 GetPosition() {
            return MiniExterm_v2.Subsystems.Graphics.GraphicsEngine.camera.Position;
        }

        public override void Update(GameTime time) {
            this.elapsed += time.ElapsedGameTime.Milliseconds;

            if (this.countUp) {
                if (this.elapsed > this.startTime && !done) {
                    this.elapsed2 += time.ElapsedGameTime.Milliseconds;

                    // Truncated step. At 500 per second, a 16 ms frame gives 8. At 30 per second,
                    // 16 ms gives 0.48, which truncates to 0, so time piles up until 34 ms gives
                    // 1.
                    int tempDelta = (int)((this.deltaPerSecond / 1000.0f) * this.elapsed2);

                    // The accumulator is reset only when a step was produced; resetting on a zero
                    // step would stall slow counters forever.
                    if (tempDelta > 0) {
                        elapsed2 = 0;
                    }

                    this.curr += tempDelta;

                    if (this.curr > this.end) {
                        this.curr = this.end;
                        this.done = true;
                    }

                    // The text is rewritten on every active frame, even when the step was zero.
                    this.text.Text = this.curr + "";
                }
            } else {
                if (this.elapsed > this.startTime && !done) {
                    this.elapsed2 += time.ElapsedGameTime.Milliseconds;

                    int tempDelta = (int)((this.deltaPerSecond / 1000.0f) * this.elapsed2);

                    if (tempDelta > 0) {
                        elapsed2 = 0;
                    }

                    this.curr -= tempDelta;

                    if (this.curr < this.end) {
                        this.curr = this.end;
                        this.done = true;
                    }

                    this.text.Text = this.curr + "";
                }
            }
        }

        public override void ProcessMessage(MiniExterm_v2.Subsystems.GameController.IMessage message) {
        }
    }
}
