using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Subsystems.Screen
{
    /// <summary> Handels the Settings screen.
    public class SettingsScreen : GameScreen
    {
        public SettingsScreen() : base()
        {
        }

        /// <summary> Loads the content of the settings screen
        public override void LoadContent()
        {
            base.LoadContent();
            // Assigned after base.LoadContent, so the factory's list replaces anything the base
            // set.
            entities = ScreenFactory.CreateSettingsScreen();
        }

        /// <summary> Unload the content of the settings screen
        public override void UnloadContent()
        {
            base.UnloadContent();
        }
    }
}
