/*
 * Adds search scores, a parent link and the wrapped grid cell to a map position for path searches.
 */
using System;

namespace MiniExterm_v2.Utilities
{
    public class PathNode : MapNode, IComparable<PathNode>
    {
        public float FScore { get; set; }
        public float GScore { get; set; }
        public PathNode Parent { get; set; }
        public MapNode mapNode { get; set; }
        public PathNode(MapNode node)
        {
            FScore = 0;
            GScore = 0;
            Parent = null;
            mapNode = node;
        }
        /// <summary>
        /// The comparison is reversed: this at FScore 3 against 5 gives 1, so a lower FScore ranks
        /// higher.
        /// </summary>
        int IComparable<PathNode>.CompareTo(PathNode obj)
        {
            return obj.FScore.CompareTo(this.FScore);
        }
    }
}
