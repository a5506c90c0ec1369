/*
 * A screen whose entities come entirely from ScreenFactory.CreateDemoControlScreen, built after
 * the base GameScreen has loaded its content; unloading adds nothing to the base behaviour.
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
    public class DemoControlScreen : GameScreen {
        
        public DemoControlScreen()
            : base() {
        }

        public override void LoadContent() {
            base.LoadContent();
            entities = ScreenFactory.CreateDemoControlScreen();
        }

        public override void UnloadContent() {
            base.UnloadContent();
        }
    }
}
