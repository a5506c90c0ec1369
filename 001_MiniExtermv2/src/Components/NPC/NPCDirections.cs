/*
 * Names the four directions an NPC can face or move in.
 */
using MiniExterm_v2.Components.NPC;

namespace MiniExterm_v2.Components.NPC
{
    public enum Direction
    {
        LEFT,
        RIGHT,
        DOWN,
        UP,
    }
}
