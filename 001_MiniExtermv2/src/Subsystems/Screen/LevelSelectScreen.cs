#region Using Statements
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;
using MiniExterm_v2.State;
#endregion

namespace MiniExterm_v2.Subsystems.Screen
{
    /// <summary>
    /// Screen for selecting a level within a zone.
    /// </summary>
    public class LevelSelectScreen : GameScreen
    {
        #region Initialization

        Color? fadeColor;
        ZoneInfo zone;

        /// <summary>
        /// Only stores its arguments. The screen's entities are not built until LoadContent runs.
        /// </summary>
        public LevelSelectScreen(ZoneInfo zone, Color? fadeColor)
        {
            this.zone = zone;
            this.fadeColor = fadeColor;
        }

        /// <summary>
        /// Load graphics content for the screen.
        /// </summary>
        public override void LoadContent()
        {
            // The base load runs first. The factory result is assigned to entities afterwards, so
            // it replaces whatever entities held after base.LoadContent.
            base.LoadContent();

            // Create the level select screen
            entities = ScreenFactory.CreateLevelSelect(zone, this.fadeColor);
        }

        /// <summary>
        /// UnLoad your graphics content.
        /// </summary>
        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        #endregion
    }
}
