/*
 * Draws a row of hearts built from quarter-heart textures, one quarter per health point, at a
 * fixed screen spot on an overlay layer. Draw walks MaxHealth quarters and picks the filled or
 * empty texture by comparing each index with Health. Update and ProcessMessage do nothing, so both
 * properties must be set from outside for the display to change.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.Graphics
{
    public class GxUiHealthDisplay : IGraphicsComponent
    {
        /// <summary>
        /// Filled quarter textures: top-left, top-right, bottom-left, bottom-right.
        /// </summary>
        Texture2D tlf, trf, blf, brf;
        /// <summary>
        /// Matching empty quarter textures, drawn for every point at or above Health.
        /// </summary>
        Texture2D tle, tre, ble, bre;

        public GxUiHealthDisplay()
            : base(new PositionInformationComponent(), GRAPHICS_LAYER.OVERLAY4)
        {
            this.positionInformation.Position = new Vector3(50.0f, 75.0f, 0.0f);

            this.tlf = ContentLoader.Load<Texture2D>("UI/Heart/TL_filled_32");
            this.trf = ContentLoader.Load<Texture2D>("UI/Heart/TR_filled_32");
            this.blf = ContentLoader.Load<Texture2D>("UI/Heart/BL_filled_32");
            this.brf = ContentLoader.Load<Texture2D>("UI/Heart/BR_filled_32");

            this.tle = ContentLoader.Load<Texture2D>("UI/Heart/TL_empty_32");
            this.tre = ContentLoader.Load<Texture2D>("UI/Heart/TR_empty_32");
            this.ble = ContentLoader.Load<Texture2D>("UI/Heart/BL_empty_32");
            this.bre = ContentLoader.Load<Texture2D>("UI/Heart/BR_empty_32");
        }

        /// <summary>
        /// Both count quarter hearts, so four points make one heart; a MaxHealth of 0 draws
        /// nothing.
        /// </summary>
        public int MaxHealth { get; set; }
        public int Health { get; set; }

        public override void Draw(GameTime time)
        {
            // Screen-pixel top-left corner of the first heart.
            Vector2 pos = new Vector2(75.0f, 75.0f);

            // Quarters go in the order TL, BL, TR, BR, so pos steps (75,75) -> (75,107) ->
            // (107,75) -> (107,107), then +(42,-32) to (149,75) for the next heart, giving a
            // 74-pixel stride with a 10-pixel gap between hearts.
            for (int i = 0; i < this.MaxHealth; ++i)
            {
                // Example: MaxHealth 8 and Health 5 draw one full heart and a second with only its
                // top-left quarter filled; Health above MaxHealth simply fills every quarter.
                if (i < Health)
                {
                    if (i % 4 == 0)
                    {
                        GraphicsEngine.spriteBatch.Draw(
                            this.tlf, pos, Color.White);
                        pos += new Vector2(0, 32);
                    }
                    else if (i % 4 == 1)
                    {
                        GraphicsEngine.spriteBatch.Draw(
                            this.blf, pos, Color.White);
                        pos += new Vector2(32, -32);
                    }
                    else if (i % 4 == 2)
                    {
                        GraphicsEngine.spriteBatch.Draw(
                            this.trf, pos, Color.White);
                        pos += new Vector2(0, 32);
                    }
                    else if (i % 4 == 3)
                    {
                        GraphicsEngine.spriteBatch.Draw(
                            this.brf, pos, Color.White);
                        pos += new Vector2(42, -32);
                    }
                }
                else
                {
                    // Same stepping as the filled branch so empty and filled quarters line up.
                    if (i % 4 == 0)
                    {
                        GraphicsEngine.spriteBatch.Draw(
                            this.tle, pos, Color.White);
                        pos += new Vector2(0, 32);
                    }
                    else if (i % 4 == 1)
                    {
                        GraphicsEngine.spriteBatch.Draw(
                            this.ble, pos, Color.White);
                        pos += new Vector2(32, -32);
                    }
                    else if (i % 4 == 2)
                    {
                        GraphicsEngine.spriteBatch.Draw(
                            this.tre, pos, Color.White);
                        pos += new Vector2(0, 32);
                    }
                    else if (i % 4 == 3)
                    {
                        GraphicsEngine.spriteBatch.Draw(
                            this.bre, pos, Color.White);
                        pos += new Vector2(42, -32);
                    }
                }
            }
        }

        public override void Update(GameTime time)
        {
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
