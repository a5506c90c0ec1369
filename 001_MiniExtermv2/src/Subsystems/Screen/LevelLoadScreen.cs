/*
 * A screen whose entities come from ScreenFactory.CreateLevelLoadScreen for the zone and level
 * given at construction. LoadContent runs the base setup first and then replaces the entities
 * collection with the factory result.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Subsystems.Screen
{
    public class LevelLoadScreen : GameScreen
    {
        ZoneInfo zone;
        LevelInfo level;

        public LevelLoadScreen(ZoneInfo zone, LevelInfo level)
        {
            this.zone = zone;
            this.level = level;
        }

        public override void LoadContent()
        {
            base.LoadContent();
            entities = ScreenFactory.CreateLevelLoadScreen(zone, level);
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }
    }
}
