/*
 * Builds the zone selection screen: the optional fade colour given at construction is kept until
 * LoadContent, which runs the base loading and then builds the screen's entities with
 * ScreenFactory.CreateZoneSelect; unloading is left to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Subsystems.Screen
{
    public class ZoneSelectScreen : GameScreen
    {
        /// <summary>
        /// May be null; passed on unchanged to CreateZoneSelect.
        /// </summary>
        Color? fadeColor;

        public ZoneSelectScreen(Color? fadeColor)
        {
            this.fadeColor = fadeColor;
        }

        #region IRegisterable Members

        public override void LoadContent()
        {
            base.LoadContent();
            entities = ScreenFactory.CreateZoneSelect(fadeColor);
        }

        #endregion

        #region IUnRegisterable Members
        public override void UnloadContent()
        {
            base.UnloadContent();
        }


        #endregion
    }
}
