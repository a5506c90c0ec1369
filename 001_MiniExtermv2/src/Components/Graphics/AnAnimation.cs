/*
 * Draws an animation from a horizontal sprite strip split into numFrames equal-width frames. Draw
 * moves to the next frame by game time, except while the AI engine is paused and PlayWhenPaused is
 * off. It draws the current frame centered horizontally on the position, with its bottom edge on
 * the position's Y. Frames only advance when the component is drawn, because the stepping happens
 * in Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.Graphics
{
    /// <summary>
    /// Animation started in code.
    /// </summary>
    public class AnAnimation : IGraphicsComponent
    {
        private Texture2D image;
        public double Elapsed { get; set; }
        double frameTime;
        bool loop;
        int numFrames;
        int currFrame;
        int frameWidth;
        public bool PlayWhenPaused { get; set; }

        public AnAnimation(PositionInformationComponent c, Texture2D image, Vector2 size, double frameTime, 
            int numFrames, bool loop, GRAPHICS_LAYER layer)
            : base(c, layer)
        {
            this.image = image;
            this.Size = size;
            this.frameTime = frameTime;
            this.numFrames = numFrames;
            this.loop = loop;
            this.Elapsed = 0;
            // A 256-pixel strip of 4 frames gives 64-pixel frames, so frame 2 starts at X 128.
            this.frameWidth = image.Width / numFrames;
            this.Source = new Rectangle(0, 0, image.Bounds.Width / numFrames, image.Bounds.Height);
            this.Scale = 1.0f;
            this.Offset = Vector2.Zero;
            this.PlayWhenPaused = false;
        }

        public override void Draw(GameTime time)
        {
            if (!AIEngine.Paused || PlayWhenPaused)
            {
                Elapsed += time.ElapsedGameTime.Milliseconds;
                if (Elapsed > frameTime)
                {
                    // Resetting to 0 drops any time past frameTime. With 16 ms frames and
                    // frameTime 100, each animation frame lasts 112 ms.
                    Elapsed = 0;
                    currFrame++;
                    if (currFrame >= numFrames)
                    {
                        // Without looping the animation holds on its last frame.
                        if (loop)
                            currFrame = 0;
                        else
                            currFrame = numFrames-1;
                    }
                }
            }
            Rectangle currSourceRect = new Rectangle(currFrame*frameWidth, 0, Source.Width, Source.Height);
            // Size times Scale sets the anchor: X shifts left by half the scaled width and Y
            // shifts up by the full scaled height. Z is not used.
            Vector2 drawPos = new Vector2(positionInformation.Position.X - Size.X*Scale / 2,
                positionInformation.Position.Y - Size.Y*Scale);
            drawPos += Offset;
            GraphicsEngine.spriteBatch.Draw(image, drawPos,
                currSourceRect, Color.White * Alpha, 0.0f,
                Vector2.Zero, Scale, SpriteEffects.None, 0.0f);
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

        public override void ProcessMessage(Subsystems.GameController.IMessage message)
        {
        }
    }
}
