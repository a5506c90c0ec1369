/*
 * A rectangular nav-mesh cell with 2D bounds, a weight, an id and a list of neighbouring cells.
 * Center is the midpoint of the bounds; for example, Min (0,0) and Max (64,32) give (32,16). Only
 * the id constructor creates the neighbour list, so a node built with the parameterless
 * constructor has none to add to.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Subsystems.Physics
{
    public class NavMeshNode
    {
        List<NavMeshNode> neighbours;
        int id;
        BoundingBox? box;

        public float Weight { get; set; }

        public Vector2 Min { get; set; }
        public Vector2 Max { get; set; }

        public NavMeshNode()
        {
            box = null;
        }

        public Vector2 Center
        {
            get
            {
                return (Max - Min) / 2 + Min;
            }
        }

        public int Id
        {
            get { return id; }
        }

        public NavMeshNode(int id)
        {
            this.id = id;
            neighbours = new List<NavMeshNode>();
        }

        public void AddNeighbour(NavMeshNode node)
        {
            neighbours.Add(node);
        }

        internal IEnumerable<NavMeshNode> GetNeighbours()
        {
            return neighbours;
        }

        /// <summary>
        /// The box is built at Z=0 from Min and Max on the first test and then cached. Changing Min
        /// or Max after that does not move it.
        /// </summary>
        public bool Intersects(BoundingBox other)
        {
            if (!box.HasValue)
            {
                box = new BoundingBox(new Vector3(Min, 0), new Vector3(Max, 0));
            }
            return box.Value.Intersects(other);
        }

        internal bool Intersects(BoundingSphere other)
        {
            if (!box.HasValue)
            {
                box = new BoundingBox(new Vector3(Min, 0), new Vector3(Max, 0));
            }
            return box.Value.Intersects(other);
        }
    }
}
