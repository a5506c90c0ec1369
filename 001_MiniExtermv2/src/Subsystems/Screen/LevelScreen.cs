/*
 * Builds and tears down one level's screen from the zone and level given at construction.
 * LoadContent fills the inherited entities list from LevelFactory; UnloadContent unloads those
 * entities through GameScreen, then drops the in-game UI held by GraphicsEngine.
 */
using MiniExterm_v2.Entities;
using MiniExterm_v2.Factories;
using MiniExterm_v2.State;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Player;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Utilities;

namespace MiniExterm_v2.Subsystems.Screen
{
    public class LevelScreen : MiniExterm_v2.Subsystems.Screen.GameScreen
    {
        private ZoneInfo zone;
        private LevelInfo level;

        public int NpcsForCookie { get; set; }
        public int HealthForCookie { get; set; }
        public int SecondsForCookie { get; set; }

        public LevelScreen(ZoneInfo zone, LevelInfo level):base()
        {
            this.zone = zone;
            this.level = level;
        }

        public override void LoadContent()
        {
            base.LoadContent();
            // GameScreen never creates its entities list, so this must run before UnloadContent or
            // AddEntity.
            entities = LevelFactory.CreateLevelScreen(this, zone, level);
        }

        public override void UnloadContent()
        {
            base.UnloadContent();

            entities.Clear();
            
            // The UI is unloaded only when present; the static reference is cleared either way.
            if (GraphicsEngine.inGameUI != null)
                GraphicsEngine.inGameUI.UnloadUI();

            GraphicsEngine.inGameUI = null;

        }

        public ZoneInfo Zone { get { return zone; } }
        public LevelInfo Level { get { return level; } }
    }
}
