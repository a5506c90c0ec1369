/*
 * Extends NpcState with a public Special field choosing Turret or OneShot, plus constant Walking
 * and Chasing values of 100 and 140.
 */
using Microsoft.Xna.Framework;
using MiniExterm.Core.Utilities;

namespace MiniExterm_v2.Components.NPC
{
    public class NpcStateBossGeneral : NpcState
    {
        public enum Special
        {
            Turret,
            OneShot
        }

        public const float Walking = 100.0f;
        public const float Chasing = 140.0f;

        public Special special;
    }
}
