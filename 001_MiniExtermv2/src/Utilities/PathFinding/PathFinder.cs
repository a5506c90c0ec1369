/*
 * Prepares a path search from a physics component toward a target point over the static Grid of
 * MapNodes, using a priority queue of PathNodes ordered by score.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm.Core.Utilities;

namespace MiniExterm_v2.Utilities
{
    public static class PathFinder
    {
        public static MapNode[,] Grid { get; set; }
        public const int TileWidth = 64;
        public const int TileHeight = 64;

        public static List<Vector3> GetPath(IPhysicsComponent start, Vector3 finish)
        {
            List<Vector3> ret = new List<Vector3>();

            BoundingBox fromBox;
            BoundingSphere fromSphere;

            // PxType picks the cast: Box bounds come wrapped in a BoundingBoxContainer, anything
            // else in a BoundingSphereContainer.
            if (start.PxType == PXType.Box)
                fromBox = (((BoundingBoxContainer)(start.GetBounds())).bounds);
            else
                fromSphere = ((BoundingSphereContainer)(start.GetBounds())).bounds;

            // Grid must be assigned before calling, since both dimension lengths are read from it.
            int maxx = Grid.GetLength(0);
            int maxy = Grid.GetLength(1);

            PriorityQueue<PathNode> q = new PriorityQueue<PathNode>();
            PathNode bob = new PathNode(null);
            
            return ret;
        }
    }
}
