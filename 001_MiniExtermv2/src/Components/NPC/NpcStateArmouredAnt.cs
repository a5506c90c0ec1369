/*
 * Gives the armoured ant its own NpcState type, adding nothing to the base.
 */
using MiniExterm_v2.Subsystems.GameController;
using Microsoft.Xna.Framework.Graphics;

namespace MiniExterm_v2.Components.NPC
{
    public class NpcStateArmouredAnt : NpcState
    {
        public NpcStateArmouredAnt()
        {
        }
    }
}
