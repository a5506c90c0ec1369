/*
 * Shows a graphic while the cursor is over a rectangle above a position and hides it otherwise,
 * with an optional fade. Each Update rebuilds the rectangle from the shared position. It restarts
 * the fade clock whenever the cursor crosses the rectangle's edge, plays the sound once per entry
 * and writes the graphic's alpha.
 */
using System;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Input;

namespace MiniExterm_v2.Components.AI {
    /// <summary>
    /// The reverse of HideOnCursorOver: shows a graphic while the cursor is over an area, hides it otherwise
    /// </summary>
    public class RevealOnCursorOver : IAiComponent {
        protected PositionInformationComponent posInfo;
        protected Vector2 size;
        protected IGraphicsComponent img;
        protected String sound;
        protected bool soundTriggered;

        private int elapsed;
        private bool cursorInAreaOnLastUpdate;

        public int FadeDelay { get; set; }
        public int FadeDuration { get; set; }

        public Vector2 Offset { get; set; }

        public RevealOnCursorOver(IGraphicsComponent img, PositionInformationComponent pos, Vector2 size, String sound = null) {
            this.img = img;
            this.posInfo = pos;
            this.size = size;
            this.sound = sound;
        }

        public override Vector3 GetPosition() {
            return this.posInfo.Position;
        }

        public override void Update(GameTime time) {
            Vector2 pos = InputEngine.CursorPosition;

            // The rectangle is centred horizontally on the position and ends at its Y, so it sits
            // above it, shifted by Offset. Example: position (100, 200) and size (40, 60) give x
            // 80 to 120 and y 140 to 200.
            Rectangle area = new Rectangle((int)(posInfo.Position.X - (size.X / 2f)) + (int)Offset.X, (int)(posInfo.Position.Y - (size.Y)) + (int)Offset.Y,
                                           (int)size.X, (int)size.Y);
            bool inside = area.Contains((int)pos.X, (int)pos.Y);

            if (inside != cursorInAreaOnLastUpdate) {
                elapsed = 0;
            }
            cursorInAreaOnLastUpdate = inside;

            // soundTriggered holds the previous frame's inside flag, so the sound plays only on
            // the frame the cursor enters.
            if (inside && sound != null && !this.soundTriggered) {
                Subsystems.Audio.AudioManager.PlaySound(sound);
            }
            this.soundTriggered = inside;

            double shown = 1.0;
            if (FadeDuration > 0) {
                elapsed += time.ElapsedGameTime.Milliseconds;
                // Example: FadeDelay 200, FadeDuration 400 and elapsed 400 give 0.5.
                shown = (elapsed - FadeDelay) / (float)FadeDuration;
                if (shown < 0.0) {
                    // During the delay the alpha is left as the earlier frames set it.
                    return;
                }
                shown = Math.Min(shown, 1.0);
            }

            // With FadeDuration 0, shown stays 1, so alpha snaps to 1 inside and 0 outside.
            img.Alpha = (float)(inside ? shown : 1.0 - shown);
        }

        public override void ProcessMessage(MiniExterm_v2.Subsystems.GameController.IMessage message) {
        }
    }
}
