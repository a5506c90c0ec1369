/*
 * Draws an image as an endlessly scrolling horizontal loop. It splits the image at a moving seam
 * into two pieces and draws them swapped, so content leaving one edge reappears at the other. Draw
 * advances the clock itself, so the scroll rate depends on how often the component is drawn. A
 * full cycle takes wrapTime milliseconds, and ReverseDirection flips the scroll direction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Components.Graphics {
    public class AnWrapHorizontal : IGraphicsComponent {
        private Texture2D image;
        private int wrapTime;

        public bool ReverseDirection { get; set; }
        /// <summary>
        /// Milliseconds into the current wrap cycle; Draw zeroes it once it exceeds wrapTime, so a
        /// value equal to wrapTime is still drawn.
        /// </summary>
        public int elapsed;

        /// <summary>
        /// offset defaults to no shift, and wrapTime defaults to 2000 ms per full loop.
        /// </summary>
        public AnWrapHorizontal(PositionInformationComponent posInfo, Texture2D image, Vector2 size, GRAPHICS_LAYER layer, Vector2 offset = default(Vector2), int wrapTime = 2000)
            : base(posInfo, layer) {
            this.image = image;
            Offset = offset;
            Size = size;
            this.wrapTime = wrapTime;
            ReverseDirection = false;
        }

        public override void Draw(GameTime time) {
            elapsed += time.ElapsedGameTime.Milliseconds;
            if (elapsed > wrapTime) {
                elapsed = 0;
            }
            if (ReverseDirection) {
                // Counting the proportion down from 1 instead of up from 0 moves the seam the
                // other way.
                float elapseProportion = 1.0f - (float)(elapsed) / (float)(wrapTime);
                // The seam sits firstPartWidth pixels from the destination's left edge; the two
                // destination pieces always add up to the full scaled width.
                int firstPartWidth = (int)(Size.X * Scale * elapseProportion);
                int secondPartWidth = (int)(Size.X * Scale) - firstPartWidth;

                // The destination is centred on Position.X with its bottom edge at Position.Y,
                // both shifted by Offset; the left part of the source goes to the right of the
                // seam.
                Rectangle part1 = new Rectangle((int)(positionInformation.Position.X - (Size.X * Scale) / 2.0f + Offset.X + firstPartWidth),
                            (int)(positionInformation.Position.Y - Size.Y * Scale + Offset.Y),
                            secondPartWidth,
                            (int)(Size.Y * Scale));
                Rectangle part1Source = new Rectangle(0, 0, image.Width - (int)(image.Width * (elapseProportion)), image.Height);
                // Each piece rotates about its own top-left corner, since the origin passed is
                // Vector2.Zero.
                GraphicsEngine.spriteBatch.Draw(image, part1, part1Source, Color.White * Alpha, Rotation, Vector2.Zero, SpriteEffects.None, 0.0f);

                Rectangle part2 = new Rectangle((int)(positionInformation.Position.X - (Size.X * Scale) / 2.0f + Offset.X),
                             (int)(positionInformation.Position.Y - Size.Y * Scale + Offset.Y),
                             firstPartWidth,
                             (int)(Size.Y * Scale));
                // The right-hand slice of the source, image.Width * p wide, fills the space left
                // of the seam. With scaled width 200, image width 100 and p = 0.25, the seam falls
                // at 50: the piece at 50..200 shows source x 0..75, and the piece at 0..50 shows
                // source x 75..100.
                Rectangle part2Source = new Rectangle(image.Width - (int)(image.Width * (elapseProportion)), 0, (int)(image.Width * (elapseProportion)), image.Height);
                GraphicsEngine.spriteBatch.Draw(image, part2, part2Source, Color.White * Alpha, Rotation, Vector2.Zero, SpriteEffects.None, 0.0f);
            } else {
                // Same geometry as the reverse branch, except that p rises from 0 to 1 over the
                // cycle.
                float elapseProportion = (float)(elapsed) / (float)(wrapTime);
                int firstPartWidth = (int)(Size.X * Scale * elapseProportion);
                int secondPartWidth = (int)(Size.X * Scale) - firstPartWidth;

                Rectangle part1 = new Rectangle((int)(positionInformation.Position.X - Size.X*Scale/2.0f + Offset.X + firstPartWidth),
                            (int)(positionInformation.Position.Y - Size.Y*Scale + Offset.Y),
                            secondPartWidth,
                            (int)( Size.Y*Scale));
                Rectangle part1Source = new Rectangle(0, 0, image.Width - (int)(image.Width*(elapseProportion)), image.Height);
                GraphicsEngine.spriteBatch.Draw(image, part1, part1Source, Color.White * Alpha, Rotation, Vector2.Zero, SpriteEffects.None, 0.0f);

                Rectangle part2 = new Rectangle((int)(positionInformation.Position.X - Size.X * Scale / 2.0f + Offset.X),
                             (int)(positionInformation.Position.Y - Size.Y * Scale + Offset.Y),
                             firstPartWidth,
                             (int)( Size.Y*Scale));
                Rectangle part2Source = new Rectangle(  image.Width - (int)(image.Width*(elapseProportion)), 0, (int)(image.Width*(elapseProportion)), image.Height);
                GraphicsEngine.spriteBatch.Draw(image, part2, part2Source, Color.White * Alpha, Rotation, Vector2.Zero, SpriteEffects.None, 0.0f);
            }
        }

        public override void Register() {
            base.Register();
        }

        public override void UnRegister() {
            base.UnRegister();
        }

        public override void Update(GameTime time) { }

        public override void ProcessMessage(IMessage message) {
        }
    }
}
