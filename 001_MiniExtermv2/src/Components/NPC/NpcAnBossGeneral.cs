/*
 * Picks the animation row that the NpcAnimation base draws for the boss general from its NpcState:
 * the row numbered by its direction by default, or fixed rows for turret, injured and death. It
 * also tells the base when frames advance, which rows repeat and what runs while paused.
 */
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.NPC
{
    /// <summary>
    /// Draws the boss general: walks by direction while chasing, the turret rotation while
    /// firing, the injured loop when damaged and the death fade (once, even while paused) when dying.
    /// </summary>
    public class NpcAnBossGeneral : NpcAnimation
    {
        /// <summary>
        /// These row numbers follow the rows chosen by the Direction value.
        /// </summary>
        private const int Turret = 4;
        private const int Injured = 5;
        private const int Death = 6;

        public NpcAnBossGeneral(NpcStateBossGeneral state, PositionInformationComponent posInfo, Texture2D[][] textures,
            AnAnimation2.Frame[][] frames, GRAPHICS_LAYER layer)
            : base(state, posInfo, textures, frames, layer)
        {
        }

        protected override int CurrentAnimation()
        {
            switch (state.state)
            {
                case Action.SPECIAL:
                    return Turret;
                case Action.DAMAGED:
                    return Injured;
                case Action.DYING:
                case Action.DEAD:
                    return Death;
                // Any other state, such as IDLE, MOVING or CHASING, uses the row numbered by the
                // facing direction.
                default:
                    return (int)state.direction;
            }
        }

        /// <summary>
        /// Any state not listed, such as IDLE, returns false.
        /// </summary>
        protected override bool IsAnimating()
        {
            return state.state == Action.MOVING || state.state == Action.CHASING ||
                state.state == Action.SPECIAL || state.state == Action.DAMAGED ||
                state.state == Action.DYING || state.state == Action.DEAD;
        }

        /// <summary>
        /// Only the death row plays once; every other row repeats.
        /// </summary>
        protected override bool Loops(int animation)
        {
            return animation != Death;
        }

        /// <summary>
        /// Only dying and dead keep animating during a pause, so the death fade can finish.
        /// </summary>
        protected override bool PlaysWhilePaused()
        {
            return state.state == Action.DYING || state.state == Action.DEAD;
        }
    }
}
