/*
 * Holds a level's walkable boxes as a graph and finds routes over it with A*. Create builds the
 * nodes and their links, then UpdateNodeWeights counts the static obstacles overlapping each node,
 * and GetPath multiplies the cost of entering a node by that weight. Paths are node centres at
 * height zero and end at the exact target.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;

namespace MiniExterm_v2.Subsystems.Physics
{
    /// <summary>
    /// The walkable areas of a level, as boxes joined to their neighbours; finds paths across them
    /// </summary>
    public class NavMesh
    {
        /// <summary>
        /// A node's index in this list is its id and the index used by the source neighbour lists.
        /// </summary>
        private List<NavMeshNode> nodes = new List<NavMeshNode>();

        /// <summary>
        /// Builds the mesh from a level's nav mesh file: a node's id is its index, neighbours are indices
        /// </summary>
        public static NavMesh Create(MiniExterm_v2_Content.Readers.NavMesh.NavMesh data)
        {
            NavMesh mesh = new NavMesh();
            for (int i = 0; i < data.Nodes.Length; i++)
            {
                NavMeshNode node = new NavMeshNode(i);
                node.Min = new Vector2(data.Nodes[i].MinX, data.Nodes[i].MinY);
                node.Max = new Vector2(data.Nodes[i].MaxX, data.Nodes[i].MaxY);
                node.Weight = 1;
                mesh.nodes.Add(node);
            }
            // This second pass runs after every node exists, so each neighbour index resolves to a
            // node.
            for (int i = 0; i < data.Nodes.Length; i++)
            {
                foreach (int neighbour in data.Nodes[i].Neighbours)
                    mesh.nodes[i].AddNeighbour(mesh.nodes[neighbour]);
            }
            return mesh;
        }

        /// <summary>
        /// Makes the nodes that static obstacles stand in dearer to cross
        /// </summary>
        public void UpdateNodeWeights()
        {
            foreach (NavMeshNode node in nodes)
            {
                // The box spans Z from -500 to 500 so that the flat node can catch obstacles at
                // any height in that range.
                BoundingBox area = new BoundingBox(new Vector3(node.Min, -500), new Vector3(node.Max, 500));
                // Distinct drops repeated hits from the tree query; an obstacle counts only if its
                // type is listed in Obstacles and its own bounds touch the node.
                int obstacles = PhysicsEngine.staticObjectsTree.GetIntersection(area).Distinct().OfType<IPhysicsComponent>()
                    .Count(o => PhysicsEngine.Obstacles.Contains(o.ObjType) && Intersects(node, o));
                // Example: two obstacles give a weight of 3, which triples the cost of stepping
                // into this node.
                node.Weight = 1 + obstacles;
            }
        }

        private static bool Intersects(NavMeshNode node, IPhysicsComponent obstacle)
        {
            object bounds = obstacle.GetBounds();
            if (bounds is BoundingBoxContainer)
                return node.Intersects(((BoundingBoxContainer)bounds).bounds);
            return node.Intersects(((BoundingSphereContainer)bounds).bounds);
        }

        /// <summary>
        /// The waypoints from one point to another through the mesh, ending at the target;
        /// null when a point is off the mesh or no route joins them
        /// </summary>
        public List<Vector3> GetPath(Vector3 from, Vector3 to)
        {
            NavMeshNode start = NodeAt(from), goal = NodeAt(to);
            if (start == null || goal == null)
                return null;

            Dictionary<NavMeshNode, float> cost = new Dictionary<NavMeshNode, float> { { start, 0 } };
            Dictionary<NavMeshNode, NavMeshNode> cameFrom = new Dictionary<NavMeshNode, NavMeshNode>();
            List<NavMeshNode> open = new List<NavMeshNode> { start };

            while (open.Count > 0)
            {
                // Takes the open node with the lowest cost plus the straight-line distance from
                // its centre to the goal centre, ordering the whole open list each step.
                NavMeshNode current = open.OrderBy(n => cost[n] + Vector2.Distance(n.Center, goal.Center)).First();
                if (current == goal)
                {
                    // Walks cameFrom back from the goal, inserting centres at the front, and stops
                    // at the start, so the start and goal centres are both left out. When start
                    // and goal are the same node, the path holds only the target.
                    List<Vector3> path = new List<Vector3> { to };
                    for (NavMeshNode n = cameFrom.GetValueOrDefault(goal); n != null && n != start; n = cameFrom.GetValueOrDefault(n))
                        path.Insert(0, new Vector3(n.Center, 0));
                    return path;
                }
                open.Remove(current);

                foreach (NavMeshNode next in current.GetNeighbours())
                {
                    // Example: a step of 10 units into a node of weight 3 adds 30.
                    float nextCost = cost[current] + Vector2.Distance(current.Center, next.Center) * next.Weight;
                    if (!cost.ContainsKey(next) || nextCost < cost[next])
                    {
                        cost[next] = nextCost;
                        cameFrom[next] = current;
                        if (!open.Contains(next))
                            open.Add(next);
                    }
                }
            }
            return null;
        }

        private NavMeshNode NodeAt(Vector3 point)
        {
            // Edges count as inside and Z is ignored; where boxes share an edge, the lower index
            // wins.
            return nodes.FirstOrDefault(n => point.X >= n.Min.X && point.X <= n.Max.X && point.Y >= n.Min.Y && point.Y <= n.Max.Y);
        }

        public void ClearExplicit()
        {
            // With no nodes, NodeAt finds nothing, so GetPath returns null.
            nodes.Clear();
        }
    }
}
