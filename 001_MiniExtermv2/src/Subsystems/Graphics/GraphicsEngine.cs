/*
 * Keeps one list of graphics components per GRAPHICS_LAYER and draws them each frame in layer
 * order, using one SpriteBatch Begin/End per non-empty layer. LoadContent must run first to build
 * the sprite batch and fonts. Everything is placed in 1920x1080 virtual coordinates; Draw scales
 * that to the real viewport, and world layers go through the camera first. Write is a text helper
 * meant to be called while a batch is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.Graphics.UI;

namespace MiniExterm_v2.Subsystems.Graphics
{
    /// <summary>
    /// Draws the registered graphics components layer by layer on a 1920x1080 virtual screen.
    /// The layers up to FRONT3 are the world, seen through the camera; the overlays are screen space.
    /// </summary>
    public static class GraphicsEngine
    {
        public const int VIRTUAL_WIDTH = 1920;
        public const int VIRTUAL_HEIGHT = 1080;

        public static GraphicsDeviceManager graphics;
        public static SpriteBatch spriteBatch;
        public static Camera camera = new Camera();
        public static InGameUI inGameUI;

        public static SpriteFont FontDefault;
        public static SpriteFont FontDefaultSmaller;
        public static SpriteFont FontNumbers;

        /// <summary>
        /// These lists are indexed by (int)Layer.
        /// </summary>
        public static List<IGraphicsComponent>[] components =
            Enumerable.Range(0, (int)GRAPHICS_LAYER.NUM_LAYERS).Select(i => new List<IGraphicsComponent>()).ToArray();

        public static void LoadContent()
        {
            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
            FontDefault = ContentLoader.Load<SpriteFont>("Fonts/Default");
            FontDefaultSmaller = ContentLoader.Load<SpriteFont>("Fonts/DefaultSmaller");
            FontNumbers = ContentLoader.Load<SpriteFont>("Fonts/Numbers");
        }

        public static void RegisterComponent(IGraphicsComponent c)
        {
            List<IGraphicsComponent> layer = components[(int)c.Layer];
            // Components not marked registered are ignored, and a component already in its layer
            // is not added twice.
            if (c.IsRegistered && !layer.Contains(c))
                layer.Add(c);
        }

        public static void UnregisterComponent(IGraphicsComponent c)
        {
            // Only the list of the current Layer is searched, so Layer must still be what it was
            // at registration.
            components[(int)c.Layer].Remove(c);
        }

        public static void Draw(GameTime time)
        {
            Viewport view = graphics.GraphicsDevice.Viewport;
            // This maps virtual to real pixels; on a 1280x720 viewport both factors are 2/3.
            Matrix toScreen = Matrix.CreateScale(view.Width / (float)VIRTUAL_WIDTH, view.Height / (float)VIRTUAL_HEIGHT, 1);

            for (int layer = 0; layer < (int)GRAPHICS_LAYER.NUM_LAYERS; layer++)
            {
                List<IGraphicsComponent> list = components[layer];
                if (list.Count == 0)
                    continue;

                // the main layer is drawn back to front by Y
                List<IGraphicsComponent> drawn = layer == (int)GRAPHICS_LAYER.MAIN
                    ? list.OrderBy(c => c, Comparer<IGraphicsComponent>.Default).ToList()
                    : list.ToList();
                // Layers before OVERLAY1 get the camera transform and then the screen scale.
                // OVERLAY1 and later layers get the screen scale only.
                Matrix transform = layer < (int)GRAPHICS_LAYER.OVERLAY1 ? camera.Transform * toScreen : toScreen;

                // Deferred mode keeps the order of the drawn list, so the sorting above decides
                // which sprite ends up on top.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, null, null, null, transform);
                foreach (IGraphicsComponent c in drawn)
                    c.Draw(time);
                spriteBatch.End();
            }
        }

        /// <summary>
        /// Writes text inside bounds: wrapped to its width, scaled to fit it, or centred in it
        /// </summary>
        public static void Write(SpriteFont font, string text, Rectangle bounds, Color color, bool wordWrap, bool stretch, bool center)
        {
            // A null font falls back to FontDefault.
            if (font == null)
                font = FontDefault;
            if (string.IsNullOrEmpty(text))
                return;

            if (wordWrap)
                text = Wrap(font, text, bounds.Width);

            Vector2 size = font.MeasureString(text);
            // Stretch fits the whole text inside bounds while keeping its aspect. For example,
            // 200x50 text in a 400x200 box scales by min(2, 4) = 2. Text larger than its bounds is
            // shrunk the same way.
            float scale = stretch ? Math.Min(bounds.Width / size.X, bounds.Height / size.Y) : 1;
            Vector2 position = new Vector2(bounds.X, bounds.Y);
            // This centres the scaled size. In the example above, the 400x100 scaled text in the
            // 400x200 box is offset by (0, 50).
            if (center)
                position += (new Vector2(bounds.Width, bounds.Height) - size * scale) / 2;

            spriteBatch.DrawString(font, text, position, color, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }

        private static string Wrap(SpriteFont font, string text, float width)
        {
            // Greedy word wrap: words join the line until the measured line would exceed width,
            // then the line is emitted and the word starts the next one. A single word wider than
            // width stays unbroken on its own line, because the check needs a non-empty line.
            StringBuilder wrapped = new StringBuilder();
            string line = "";
            foreach (string word in text.Split(' '))
            {
                string next = line.Length == 0 ? word : line + " " + word;
                if (line.Length > 0 && font.MeasureString(next).X > width)
                {
                    wrapped.AppendLine(line);
                    next = word;
                }
                line = next;
            }
            // The last line gets no trailing newline.
            return wrapped.Append(line).ToString();
        }
    }
}
