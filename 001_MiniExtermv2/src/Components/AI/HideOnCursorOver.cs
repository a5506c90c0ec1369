/*
 * Fades a graphics component out while the cursor is inside a rectangle tied to a position, and
 * back in when the cursor leaves. It can also play a sound once per entry. The rectangle is
 * centred horizontally on the position, with its bottom edge at the position, and is shifted by
 * Offset. The fade clock restarts each time the cursor crosses the edge. With FadeDuration 0 the
 * change is instant.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Components;
using Microsoft.Xna.Framework.Graphics;

namespace MiniExterm_v2.Components.AI {
    public class HideOnCursorOver : IAiComponent {
        protected bool triggered;
        protected PositionInformationComponent posInfo;
        protected Vector2 size;
        protected IGraphicsComponent img;
        protected String sound;
        protected bool soundTriggered;

        /// <summary>
        /// Milliseconds since the cursor last entered or left the area.
        /// </summary>
        private int elapsed;
        /// <summary>
        /// Compared each frame to detect an edge crossing, which restarts elapsed.
        /// </summary>
        private bool cursorInAreaOnLastUpdate;

        public int FadeDelay { get; set; }
        public int FadeDuration { get; set; }

        public Vector2 Offset { get; set; }

        /// <summary>
        /// Without a sound, soundTriggered keeps its default false and sound stays null, so no
        /// sound plays.
        /// </summary>
        public HideOnCursorOver(IGraphicsComponent img, PositionInformationComponent pos, Vector2 size) {
            this.img = img;
            this.triggered = false;
            this.posInfo = pos;
            this.size = size;
            this.sound = null;

            this.FadeDelay = 0;
            this.FadeDuration = 0;
            this.elapsed = 0;
            this.cursorInAreaOnLastUpdate = false;
        }

        public HideOnCursorOver(IGraphicsComponent img, PositionInformationComponent pos, Vector2 size, String sound) {
            this.img = img;
            this.triggered = false;
            this.posInfo = pos;
            this.size = size;
            this.sound = sound;
            this.soundTriggered = false;

            this.FadeDelay = 0;
            this.FadeDuration = 0;
            this.elapsed = 0;
            this.cursorInAreaOnLastUpdate = false;
        }

        public override Vector3 GetPosition() {
            return this.posInfo.Position;
        }

        public override void Update(GameTime time) {
            Vector2 pos = InputEngine.CursorPosition;

            // Example: position (400,500), size (100,40) and zero offset give x 350, y 460, 100 by
            // 40 in size, covering x 350–449 and y 460–499.
            Rectangle area = new Rectangle((int)(posInfo.Position.X - (size.X / 2f)) + (int)Offset.X, (int)(posInfo.Position.Y - (size.Y)) + (int)Offset.Y,
                                           (int)size.X, (int)size.Y);

            //If cursor is in the area
            if (area.Contains((int)pos.X, (int)pos.Y)) {
                if (!cursorInAreaOnLastUpdate) {
                    elapsed = 0;
                }

                if (FadeDuration > 0) {
                    elapsed += time.ElapsedGameTime.Milliseconds;
                    // Example: FadeDelay 100, FadeDuration 200 and elapsed 200 give 1 - 100/200 =
                    // 0.5. During the delay the value exceeds 1 and is clamped.
                    double alpha = 1.0f - ((elapsed - FadeDelay) / (float)FadeDuration);

                    // Once fully faded, this returns early, so the sound and the inside flag are
                    // skipped for that frame.
                    if (alpha < 0.0) {
                        alpha = 0.0;
                        img.Alpha = 0.0f;
                        return;
                    } else if (alpha > 1.0) {
                        alpha = 1.0;
                    }

                    img.Alpha = (float)alpha;
                } else {
                    img.Alpha = 0.0f;
                }

                if (sound != null && !this.soundTriggered) {
                    Subsystems.Audio.AudioManager.PlaySound(sound);
                    this.soundTriggered = true;
                }

                cursorInAreaOnLastUpdate = true;
            } else {
                if (cursorInAreaOnLastUpdate) {
                    elapsed = 0;
                }

                if (FadeDuration > 0) {
                    elapsed += time.ElapsedGameTime.Milliseconds;
                    // Alpha rises from 0 after the delay; example: delay 0, duration 200 and
                    // elapsed 50 give 0.25.
                    double alpha = (elapsed - FadeDelay) / (float)FadeDuration;

                    // While still inside the delay, the alpha is left as it was. The inside flag
                    // is cleared so the next frame does not restart elapsed.
                    if (alpha < 0.0) {
                        alpha = 0.0;
                        cursorInAreaOnLastUpdate = false;
                        return;
                    } else if (alpha > 1.0) {
                        alpha = 1.0;
                    }

                    img.Alpha = (float)alpha;
                } else {
                    img.Alpha = 1.0f;
                }

                // Re-arms the sound for the next entry.
                this.soundTriggered = false;
                cursorInAreaOnLastUpdate = false;
            }
        }

        public override void ProcessMessage(MiniExterm_v2.Subsystems.GameController.IMessage message) {
        }
    }
}
