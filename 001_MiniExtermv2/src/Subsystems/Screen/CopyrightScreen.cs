using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Subsystems.Screen
{
    public class CopyrightScreen : GameScreen
    {
        public CopyrightScreen()
        {}

        public override void LoadContent()
        {
            base.LoadContent();

            entities = ScreenFactory.CreateCopyrightScreen();
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }
    }
}
