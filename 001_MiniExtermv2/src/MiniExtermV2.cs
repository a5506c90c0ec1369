using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExterm_v2
{
    /// <summary>
    /// The game: sets up the engines and runs the screen manager every frame
    /// </summary>
    public class MiniExtermV2 : Game
    {
        public static MiniExtermV2 Self { get; set; }

        public MiniExtermV2()
        {
            // The GraphicsDeviceManager is created here in the constructor;
            // GraphicsEngine.LoadContent later reads its GraphicsDevice.
            GraphicsEngine.graphics = new GraphicsDeviceManager(this);
            GraphicsEngine.graphics.PreferredBackBufferWidth = GraphicsEngine.VIRTUAL_WIDTH;
            GraphicsEngine.graphics.PreferredBackBufferHeight = GraphicsEngine.VIRTUAL_HEIGHT;
            Content.RootDirectory = "Content";
            IsMouseVisible = false;
        }

        protected override void LoadContent()
        {
            // This is set before GraphicsEngine.LoadContent, which loads its fonts through
            // ContentLoader.
            ContentLoader.content = Content;
            GraphicsEngine.LoadContent();
            AudioManager.Initialize("Content/Audio/MiniExterm.xgs", "Content/Audio/Wave Bank.xwb", "Content/Audio/Sound Bank.xsb");

            ScreenManager.SetScreen(new CopyrightScreen());
        }

        protected override void UnloadContent()
        {
            ScreenManager.UnloadContent();
        }

        protected override void Update(GameTime gameTime)
        {
            ScreenManager.Update(gameTime);
            AudioManager.Update(gameTime);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            ScreenManager.Draw(gameTime);
            base.Draw(gameTime);
        }
    }
}
