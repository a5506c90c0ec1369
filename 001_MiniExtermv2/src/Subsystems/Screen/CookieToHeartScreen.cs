using MiniExterm_v2.Components;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Input;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.State;
using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Subsystems.Screen
{
    /// <summary>
    /// The "camp" screen that the user will return to after going
    /// through a level.  Will show the cookies collected in the level.
    /// </summary>
    public class CookieToHeartScreen : GameScreen
    {
        /// <summary>
        /// These values are only stored here and handed to the factory when content loads.
        /// </summary>
        int newCookies;
        ZoneInfo zone;
        LevelInfo currLevel;
        int nextLevel;
        bool passed;
        bool heartObtained;

        /// <summary>
        /// Create the camp screen.
        /// </summary>
        /// <param name="newCookies">New amount of cookies.</param>
        public CookieToHeartScreen(int newCookies, ZoneInfo zone, LevelInfo currLevel, int nextLevel, bool passed,
            bool heartObtained)
        {
            this.newCookies = newCookies;
            this.zone = zone;
            this.nextLevel = nextLevel;
            this.passed = passed;
            this.currLevel = currLevel;
            this.heartObtained = heartObtained;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            // Assigned after base.LoadContent, so the screen's entities are the factory's list
            // whatever the base set up. All six constructor values are passed through unchanged.
            entities = ScreenFactory.CreateCookieToHeart(newCookies, zone, currLevel, nextLevel, passed,
                heartObtained);
            
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

    }
}
