/*
 * Holds a single position for one cell of the pathfinding grid.
 */
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Utilities
{
    public class MapNode
    {
        public Vector3 Position { get; set; }
    }
}
