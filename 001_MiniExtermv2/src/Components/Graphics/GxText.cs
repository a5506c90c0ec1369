/*
 * Draws a string inside a rectangle placed relative to the owner's position and scaled by Scale,
 * optionally with a drop shadow, handing the wrap, stretch and centre flags to the engine's Write
 * call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Graphics
{
    public class GxText : IGraphicsComponent 
    {
        /// <summary>
        /// Not set by the constructor, so it must be assigned before the first Draw.
        /// </summary>
        public SpriteFont Font { get; set; }
        private String text;
        private Rectangle bounds;
        private Color color;
        private Boolean wordWrap;
        private Boolean stretch;
        private Boolean center;
        private Boolean shadow;

        public GxText (PositionInformationComponent c, GRAPHICS_LAYER layer, string text, Rectangle boundsSize, Color color, Boolean shadow, Boolean wordWrap, Boolean stretch, Boolean center)
            : base(c, layer) 
        {
            
            this.text = text;
            this.bounds = boundsSize;
            this.color = color;
            this.wordWrap = wordWrap;
            this.stretch = stretch;
            this.center = center;
            this.shadow = shadow;
        }

        public override void Update(GameTime time)
        {
            
        }
        
        public override void Draw(GameTime time) 
        {
            // bounds.X and Y offset the box from the position; the box is centred horizontally on
            // that point and sits above it, e.g. position (100,200), bounds (0,0,200,50) and Scale
            // 1 give (0,150,200,50).
            Rectangle bnds = new Rectangle((int)positionInformation.Position.X + (int)(bounds.X * Scale - bounds.Width * Scale / 2f), (int)positionInformation.Position.Y + (int)(bounds.Y * Scale - bounds.Height * Scale), (int)(bounds.Width * Scale), (int)(bounds.Height * Scale));
            // The shadow is a black copy shifted 2 pixels right and down, drawn first so the
            // coloured text lands on top; both fade with Alpha.
            if (shadow)
            {
                GraphicsEngine.Write(Font, text, new Rectangle(bnds.X + 2, bnds.Y + 2, bnds.Width, bnds.Height), Color.Black * Alpha, wordWrap, stretch, center);
            }
            GraphicsEngine.Write(Font, text, bnds, color * Alpha, wordWrap, stretch, center);
        }

        public String Text
        {
            get { return text; }
            set { text = value; }
        }

        public Rectangle Bounds
        {
            get
            {
                return bounds;
            }
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
