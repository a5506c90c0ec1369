/*
 * Builds the main menu screen: LoadContent runs the base loading first and then sets entities to
 * the set made by ScreenFactory.CreateMainMenuScreen, while unloading is left entirely to the base
 * class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Subsystems.Screen
{
    public class MainMenuScreen:GameScreen
    {
        
        public MainMenuScreen()
        {
            
        }

        public override void LoadContent()
        {
            base.LoadContent();
            // Assigned after base.LoadContent, so this list is the one in place afterwards.
            entities = MiniExterm_v2.Entities.ScreenFactory.CreateMainMenuScreen();
        }
        #region IUnRegisterable Members
        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        
        #endregion
    }
}
