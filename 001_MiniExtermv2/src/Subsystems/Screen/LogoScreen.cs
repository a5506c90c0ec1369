/*
 * A screen that gets its entities from ScreenFactory.CreateLogoScreen after the base GameScreen
 * content loads; it holds no state of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Subsystems.Screen {
    public class LogoScreen : GameScreen {


        public LogoScreen()
            : base() {
        }

        public override void LoadContent() {
            base.LoadContent();
            entities = ScreenFactory.CreateLogoScreen();
        }

        public override void UnloadContent() {
            base.UnloadContent();
        }
    }
}
