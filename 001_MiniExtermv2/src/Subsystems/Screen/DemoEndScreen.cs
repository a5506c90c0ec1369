/*
 * A screen that keeps the ResultsScreen it is constructed with. Once the base content has loaded,
 * it hands that screen to ScreenFactory.CreateDemoEndScreen to build its entities; unloading only
 * defers to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using MiniExterm_v2.Utilities;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Entities;
using MiniExterm_v2.State;


namespace MiniExterm_v2.Subsystems.Screen {
    public class DemoEndScreen : GameScreen {
        
        private ResultsScreen screen;

        public DemoEndScreen(ResultsScreen screen) : base() {
            this.screen = screen;
        }

        public override void LoadContent() {
            base.LoadContent();
            entities = ScreenFactory.CreateDemoEndScreen(screen);
        }

        public override void UnloadContent() {
            base.UnloadContent();
        }
    }
}
