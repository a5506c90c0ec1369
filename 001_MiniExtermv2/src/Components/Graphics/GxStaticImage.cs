/*
 * Draws a texture region so that the entity's position marks the bottom centre of the image,
 * scaled by the inherited Scale and tinted by Alpha. Position is read from the shared
 * PositionInformationComponent at draw time, so moving that component moves the image. Update and
 * message handling do nothing.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.AI;

namespace MiniExterm_v2.Components.Graphics
{
    public class GxStaticImage : IGraphicsComponent
    {
        private Texture2D image;
        /// <summary>
        /// When true the source is stretched to fill Size times Scale; otherwise the source
        /// rectangle is drawn at its own pixel size multiplied by Scale, and Size only affects
        /// placement.
        /// </summary>
        private bool stretch;

        public GxStaticImage(PositionInformationComponent c, Texture2D image, Vector2 size, Rectangle source, GRAPHICS_LAYER layer)
            :base(c, layer)
        {
            this.image = image;
            this.Size = size;
            this.Source = source;
            this.stretch = false;
            this.Offset = Vector2.Zero;
        }
        public GxStaticImage(PositionInformationComponent c, Texture2D image, Vector2 size, Rectangle source, GRAPHICS_LAYER layer, bool stretch)
            :base(c, layer)
        {
            this.image = image;
            this.Size = size;
            this.Source = source;
            this.stretch = stretch;
            this.Offset = Vector2.Zero;
        }
        public GxStaticImage(PositionInformationComponent c, Texture2D image, Vector2 size, Rectangle source, GRAPHICS_LAYER layer, bool stretch, Vector2 offset)
            :base(c, layer)
        {
            this.image = image;
            this.Size = size;
            this.Source = source;
            this.stretch = stretch;
            this.Offset = offset;
        }

        public override void Draw(GameTime time)
        {
            if (stretch)
            {
                // Example: position (960, 500), Size (200, 100), Scale 1 and zero offset give a
                // top-left corner of (860, 400), so the image sits centred above the position
                // point.
                Rectangle bounds = new Rectangle((int)(positionInformation.Position.X - this.Size.X * Scale / 2.0f + Offset.X),
                                         (int)(positionInformation.Position.Y - this.Size.Y * Scale + Offset.Y),
                                         (int)(this.Size.X*Scale),
                                         (int)(this.Size.Y*Scale));

                // Origin is Vector2.Zero, so any Rotation turns the image about its top-left
                // corner rather than the anchor point.
                GraphicsEngine.spriteBatch.Draw(image, bounds, Source, Color.White*Alpha, Rotation, Vector2.Zero, SpriteEffects.None, 0);
            }
            else
            {
                Vector2 position = new Vector2(positionInformation.Position.X - Size.X * Scale / 2.0f + Offset.X,
                                               positionInformation.Position.Y - Size.Y * Scale + Offset.Y);

                GraphicsEngine.spriteBatch.Draw(image, position, Source, Color.White*Alpha, Rotation, Vector2.Zero, Scale, SpriteEffects.None, 0);
            }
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
    }
}
