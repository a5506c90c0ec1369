using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Subsystems.Screen
{
    /// <summary> Handles the profile select screen: one slot per save file.
    public class ProfileSelectScreen : GameScreen
    {
        public ProfileSelectScreen() : base()
        {
        }

        public override void LoadContent()
        {
            base.LoadContent();
            // The slot entities are rebuilt on every load.
            entities = ScreenFactory.CreateProfileSelectScreen();
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }
    }
}
