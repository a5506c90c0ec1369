using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.Graphics
{
    /// <summary>
    /// Draws frames cut from one texture and advances them by each frame's Duration. A non-looping
    /// animation holds its last frame.
    /// </summary>
    public class AnAnimation2 : IGraphicsComponent
    {
        private Texture2D image;
        public Frame[] Frames { get; set; }
        private int currFrame;
        private bool loop;
        public int Elapsed { get; set; }                //how much time in the animation has passed?
        public bool PlayWhilePaused { get; set; }
        /// <summary>
        /// Creates a new animation that will reside in our anim dictionary.
        /// </summary>
        /// <param name="c">Animations don't need a physics or position information component, this can be null.</param>
        /// <param name="image">The images that make up our animation.</param>
        public AnAnimation2(PositionInformationComponent c, Texture2D image, bool loop, GRAPHICS_LAYER layer)
            : base(c, layer)
        {
            this.image = image;
            this.Scale = 1;
            this.loop = loop;
            this.Offset = Vector2.Zero;
        }

        public override void Draw(GameTime time)
        {

            // The frame is fetched before advancing, so a frame change shows on the next Draw.
            Frame f = Frames[currFrame]; //Grab the current frame.
            // While paused the current frame is still drawn, but its timer stops unless
            // PlayWhilePaused is set.
            if (!AIEngine.Paused || PlayWhilePaused) //Don't pass if the game is paused
            {
                Elapsed = Elapsed + time.ElapsedGameTime.Milliseconds;
                // The comparison is strict and leftover time is dropped. With Duration 100 and 16
                // ms ticks, the frame advances after 112 ms. At most one frame advances per Draw.
                if (Elapsed > f.Duration)
                {
                    Elapsed = 0;
                    currFrame++;
                    if (currFrame >= Frames.Length)
                    {
                        if (loop)
                        {
                            currFrame = 0;
                        }
                        else
                        {
                            currFrame = (Frames.Length - 1);
                        }
                    }
                }
            }

            //The position information is the center of the image.
            //What we need is an upper left vertex to which to offset.
            Vector2 pos = new Vector2(positionInformation.Position.X - f.Size.X * Scale / 2,
                                          positionInformation.Position.Y - f.Size.Y * Scale);
            // X is centred but Y subtracts the full height, so Position is the bottom centre.
            // Position (100,200) with a 32x48 frame at scale 1 gives (84,152).
            pos += f.Offset + Offset;
            // The origin is Vector2.Zero, so rotation pivots on the top-left corner.
            GraphicsEngine.spriteBatch.Draw(image, pos, f.Source, Color.White * Alpha, Rotation, Vector2.Zero, Scale, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Helper function to create an array of frames.
        /// </summary>
        /// <param name="frameCount">The number of frames of animation we have.</param>
        /// <param name="frameDuration">The duration each of these frames should play.</param>
        /// <param name="tex">The texture that contains our animations.</param>
        /// <returns></returns>
        public static Frame[] CreateFrames(int frameCount, int frameDuration, Texture2D texture)
        {
            // frameCount must be above zero or the width division throws. Integer division drops
            // leftover pixels: width 100 with 3 frames gives w = 33.
            Frame[] frames = new Frame[frameCount];
            //For each frame we need a rectangle, width, height, and offset.
            int w = texture.Width / frameCount; //Assumes a sprite-sheet with all the frames lined up horizontally.
            int h = texture.Height;
            for (int i = 0; i < frameCount; i++)
            {
                frames[i] = new Frame()
                {
                    Source = new Rectangle(i * w, 0, w, h),
                    Size = new Vector2(w, h),
                    Offset = Vector2.Zero,
                    Duration = frameDuration
                };
            }
            return frames;
        }

        public override void Register()
        {
            base.Register();
        }
        public override void UnRegister()
        {
            base.UnRegister();
        }
        public override void Update(GameTime time)
        {
        }

        public override void ProcessMessage(IMessage message)
        {
        }

        /// <summary>
        /// Simple Animation Frame class
        /// </summary>
        public class Frame
        {
            /// <summary>
            /// Milliseconds, compared against Elapsed.
            /// </summary>
            public int Duration { get; set; }
            public Rectangle Source { get; set; }
            public Vector2 Offset { get; set; }
            public Vector2 Size { get; set; }
        }
    }
}
