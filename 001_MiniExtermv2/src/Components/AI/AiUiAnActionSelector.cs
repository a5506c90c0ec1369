/*
 * Draws the action bar: two end caps and five fixed slots (hand, swatter, bomb, spray, bait) at
 * hard-coded screen coordinates, with a pulsing highlight over the selected action. Each slot
 * after the hand shows its icon only when the matching PlayerProgressState flag is on, and the
 * empty-slot texture otherwise. Draw first advances the pulse through UpdatePulse and then reads
 * State.selected, so State must be assigned before the first Draw. Update and ProcessMessage do
 * nothing, so the pulse advances only as often as the component is drawn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.State;
using MiniExterm_v2.Components.Player;


namespace MiniExterm_v2.Components.AI {
    class AiUiAnActionSelector : IGraphicsComponent {
        private Texture2D leftTrigger;
        private Texture2D rightTrigger;
        private Texture2D hand;
        private Texture2D swat;
        private Texture2D bomb;
        private Texture2D bait;
        private Texture2D spray;
        private Texture2D none;
        /// <summary>
        /// The selected textures are only ever drawn on top of their plain counterparts at the same
        /// slot position.
        /// </summary>
        private Texture2D handSelected;
        private Texture2D swatSelected;
        private Texture2D bombSelected;
        private Texture2D baitSelected;
        private Texture2D spraySelected;

        private Vector2 leftTriggerPos;
        private Vector2 rightTriggerPos;
        /// <summary>
        /// Length in milliseconds of one half of the pulse: alpha rises over pulseTime and falls
        /// over the next pulseTime, a full cycle of 1500 ms at 750.
        /// </summary>
        private float pulseTime;
        /// <summary>
        /// Milliseconds into the current pulse cycle, reset to 0 by UpdatePulse once it reaches 2 *
        /// pulseTime.
        /// </summary>
        private float elapsed;
        private float totalElapsed;
        /// <summary>
        /// Opacity of the highlight overlay, kept within [minAlpha, 1] after every UpdatePulse
        /// call.
        /// </summary>
        private float alpha;
        private float minAlpha;
        public PlayerState State { get; set; }

        public AiUiAnActionSelector()
            : base(new PositionInformationComponent(), GRAPHICS_LAYER.OVERLAY4) {
            pulseTime = 750; // milliseconds
            elapsed = 0;
            totalElapsed = 0;
            alpha = 1;
            minAlpha = 0.5f;
            Texture2D left = ContentLoader.Load<Texture2D>(@"UI/left_end");
            Texture2D right = ContentLoader.Load<Texture2D>(@"UI/right_end");
            // The caps bracket the slot row: slots start at x = 630 and step 132, so the fifth
            // slot ends at 630 + 5 * 132 = 1290, the right cap's x.
            leftTriggerPos = new Vector2(553, 880);
            rightTriggerPos = new Vector2(1290, 880);
            leftTrigger = left;
            rightTrigger = right;
            hand = ContentLoader.Load<Texture2D>(@"UI/hand_unselected");
            swat = ContentLoader.Load<Texture2D>(@"UI/swatter_unselected");
            bomb = ContentLoader.Load<Texture2D>(@"UI/bomb_unselected");
            bait = ContentLoader.Load<Texture2D>(@"UI/bait_unselected");
            spray = ContentLoader.Load<Texture2D>(@"UI/spray_unselected");
            none = ContentLoader.Load<Texture2D>(@"UI/empty_slot");
            handSelected = ContentLoader.Load<Texture2D>(@"UI/hand_selected");
            swatSelected = ContentLoader.Load<Texture2D>(@"UI/swatter_selected");
            bombSelected = ContentLoader.Load<Texture2D>(@"UI/bomb_selected");
            baitSelected = ContentLoader.Load<Texture2D>(@"UI/bait_selected");
            spraySelected = ContentLoader.Load<Texture2D>(@"UI/spray_selected");
        }

        public override void Register() {
            base.Register();
        }


        public override void UnRegister() {
            base.UnRegister();
            // Only the end-cap references are dropped here; the slot textures stay held by the
            // component.
            leftTrigger = null;
            rightTrigger = null;
        }

        public override void Update(GameTime time) {
        }

        public override void ProcessMessage(IMessage message) {
        }

        public override void Draw(GameTime time) {
            UpdatePulse(time);

            // Slot x positions come out as 630, 762, 894, 1026 and 1158, all at y = 880.
            Vector2 offset = new Vector2(630, 880);
            Vector2 width = new Vector2(132, 0);

            GraphicsEngine.spriteBatch.Draw(leftTrigger, leftTriggerPos, Color.White);
            GraphicsEngine.spriteBatch.Draw(rightTrigger, rightTriggerPos, Color.White);

            // Hand
            if (State.selected == PlayerState.SelectedAction.HAND) {
                GraphicsEngine.spriteBatch.Draw(hand, offset, Color.White);
                GraphicsEngine.spriteBatch.Draw(handSelected, offset, Color.White * alpha);
            } else {
                GraphicsEngine.spriteBatch.Draw(hand, offset, Color.White);
            }
            offset += width;

            // Swat
            if (PlayerProgressState.SwatEnabled) {
                if (State.selected == PlayerState.SelectedAction.SWAT) {
                    GraphicsEngine.spriteBatch.Draw(swat, offset, Color.White);
                    GraphicsEngine.spriteBatch.Draw(swatSelected, offset, Color.White * alpha);
                } else {
                    GraphicsEngine.spriteBatch.Draw(swat, offset, Color.White);
                }
            } else {
                GraphicsEngine.spriteBatch.Draw(none, offset, Color.White);
            }
            offset += width;

            // Bomb
            if (PlayerProgressState.BombEnabled) {
                if (State.selected == PlayerState.SelectedAction.BOMB) {
                    GraphicsEngine.spriteBatch.Draw(bomb, offset, Color.White);
                    GraphicsEngine.spriteBatch.Draw(bombSelected, offset, Color.White * alpha);
                } else {
                    GraphicsEngine.spriteBatch.Draw(bomb, offset, Color.White);
                }
            } else {
                GraphicsEngine.spriteBatch.Draw(none, offset, Color.White);
            }
            offset += width;

            // Spray
            if (PlayerProgressState.SprayEnabled) {
                if (State.selected == PlayerState.SelectedAction.SPRAY) {
                    GraphicsEngine.spriteBatch.Draw(spray, offset, Color.White);
                    GraphicsEngine.spriteBatch.Draw(spraySelected, offset, Color.White * alpha);
                } else {
                    GraphicsEngine.spriteBatch.Draw(spray, offset, Color.White);
                }
            } else {
                GraphicsEngine.spriteBatch.Draw(none, offset, Color.White);
            }
            offset += width;

            // Bait
            if (PlayerProgressState.BaitEnabled) {
                if (State.selected == PlayerState.SelectedAction.BAIT) {
                    GraphicsEngine.spriteBatch.Draw(bait, offset, Color.White);
                    GraphicsEngine.spriteBatch.Draw(baitSelected, offset, Color.White * alpha);
                } else {
                    GraphicsEngine.spriteBatch.Draw(bait, offset, Color.White);
                }
            } else {
                GraphicsEngine.spriteBatch.Draw(none, offset, Color.White);
            }
            offset += width;
        }


        /// <summary>
        /// Builds a triangle wave: raw alpha climbs from 0 to 1 over the first pulseTime ms and
        /// falls back over the next, then the last line squeezes it into [minAlpha, 1]. With 750
        /// and 0.5, elapsed 375 gives raw 0.5 and final 0.75; elapsed 1125 gives raw 1 - 375/750 =
        /// 0.5, again 0.75.
        /// </summary>
        public void UpdatePulse(GameTime time) {
            // ElapsedGameTime.Milliseconds is the millisecond component (0 to 999) of the frame's
            // TimeSpan, not its total length.
            elapsed += time.ElapsedGameTime.Milliseconds;
            totalElapsed += time.ElapsedGameTime.Milliseconds;
            if (elapsed < pulseTime) {
                alpha = elapsed / pulseTime;
            } else if (elapsed < pulseTime * 2) {
                alpha = 1.0f - (elapsed - pulseTime) / pulseTime;
            } else {
                elapsed = 0;
                alpha = 0.0f;
            }
            alpha = alpha * (1.0f - minAlpha) + minAlpha;
        }
    }
}
