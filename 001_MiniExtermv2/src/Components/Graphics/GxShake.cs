/*
 * Shakes a position on each Update within a time window. Given a Rectangle, it puts the position
 * at a random point inside that area. Given a size, it adds a random offset of up to half the size
 * each way around the current position. The window opens after startDelay ms and lasts duration
 * ms. The constructors without those values leave it open indefinitely.
 */
using System;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;
using Microsoft.Xna.Framework.Graphics;

namespace MiniExterm_v2.Components.Graphics
{
    public class GxShake : IAiComponent
    {
        private static Random rand = new Random();
        private PositionInformationComponent posInfo;
        private Rectangle area;
        private bool rect;
        private Vector2 size;
        private int duration;
        private int elapsed;
        private int startDelay;
        private Vector3 shakeOffset;   // the offset the last shake added, taken back before the next

        public GxShake(PositionInformationComponent c, Rectangle area)
        {
            posInfo = c;
            this.area = area;
            rect = true;
            elapsed = 0;
            duration = int.MaxValue;
            startDelay = 0;
        }

        public GxShake(PositionInformationComponent c, Rectangle area, int startDelay, int duration)
        {
            posInfo = c;
            this.area = area;
            rect = true;
            elapsed = 0;
            this.duration = duration;
            this.startDelay = startDelay;
        }

        public GxShake(PositionInformationComponent posInfo, Vector2 size)
        {
            this.posInfo = posInfo;
            this.size = size;
            rect = false;
            elapsed = 0;
            duration = int.MaxValue;
            startDelay = 0;
        }

        public GxShake(PositionInformationComponent posInfo, Vector2 size, int startDelay, int duration)
        {
            this.posInfo = posInfo;
            this.size = size;
            rect = false;
            elapsed = 0;
            this.duration = duration;
            this.startDelay = startDelay;
        }

        public override Vector3 GetPosition()
        {
            return posInfo.Position;
        }

        public override void Update(GameTime time)
        {
            elapsed += time.ElapsedGameTime.Milliseconds;
            // Outside the window any offset still applied is taken back. The position ends where
            // it was, plus any movement made by other code in the meantime.
            if (elapsed > startDelay && elapsed < duration + startDelay)
            {
                if (rect)
                {
                    // Rectangle mode sets an absolute position with Z at 0 and records no offset,
                    // so nothing is restored afterwards.
                    posInfo.Position = new Vector3(rand.Next(area.Left, area.Right), rand.Next(area.Top, area.Bottom),
                        0);
                }
                else
                {
                    // Random.Next excludes its upper bound, hence the +1. A size of 10 by 6 gives
                    // X from -5 to 5 and Y from -3 to 3.
                    Vector3 offset = new Vector3(
                        rand.Next((int)(-size.X / 2), (int)(size.X / 2) + 1),
                        rand.Next((int)(-size.Y / 2), (int)(size.Y / 2) + 1), 0);
                    // Removing the previous offset before adding the new one keeps the shake
                    // centered on the base position instead of drifting.
                    posInfo.Position += offset - shakeOffset;
                    shakeOffset = offset;
                }
            }
            else
            {
                posInfo.Position -= shakeOffset;
                shakeOffset = Vector3.Zero;
            }
        }

        public override void ProcessMessage(Subsystems.GameController.IMessage message)
        {

        }
    }
}
