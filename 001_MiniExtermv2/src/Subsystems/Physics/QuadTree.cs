using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using MiniExterm_v2.Components;

namespace MiniExterm_v2.Subsystems.Physics
{
    /// <summary>
    /// A simple quadtree that provides an arbitrary capacity limit 
    /// Any unions between descendant nodes'bounding boxes and their parents don't
    /// have much significance. 
    /// 
    /// All entities of this tree need to implement IPositional, which is an interface provided 
    /// by our engine for centralized entity containers.
    /// </summary>
    public class QuadTree
    {
        //The root node of this tree (All nodes have node bounding/leaf nodes have data bounding)
        private QuadTreeNode root;

        //minimum boundaries for this quad tree
        private Vector3 min;
        //maximum boundaries for this quad tree
        private Vector3 max;

        //If we should add to multiple quads if our algo has to be on an edge
        private bool multiAdd;

        //This list contains every item added to the tree, used to rebuild the tree on update
        private LinkedList<IPositional> entities;

        //Max depth of childs
        public static int MaxDepth = 10;

        //How many data items can be in a leaf after which 
        //that node has to split so as to maintain this invariant
        public int Capacity { get; private set; }

        //The total number of nodes accumulated in this container (for sweep and pruning)
        public int Count { get;private set; }
        /// <summary>
        /// The same list Update rebuilds from, in insertion order, including items that fit no
        /// leaf; changing it changes what the next Update places.
        /// </summary>
        internal LinkedList<IPositional> Entities { get { return entities; } }
        /// <summary>
        /// A simple quad tree that will add a item to multiple nodes
        /// isntead of just of them depending on which region its centroid lies in
        /// 
        /// The invariant of this tree is that the bounding boxes of its leaves are 
        /// completely disjoint if not 0 in volume, and that each leaf has 
        /// less than or equal to Capacity items. A leaf with items greater than Capacity
        /// will immediately try to split into its 4 quadrants.
        /// 
        /// This version of the quadtree will add an item to multiple quadrants depending where
        /// its centroid is contained. It's good for the usual quadtree use case of points in space.
        /// 
        /// Note about adding items to a quadtree:
        /// All items in this tree must have *the same* x and z dimensions (it can be a tall thin rectangle
        /// or  particle points, they just have to have longer/larger size in the y dimension than the a and z dims)
        /// </summary>
        /// <param name="capacity">Max items of a leaf before it will try to subdivide</param>
        /// <param name="min">Minimum point of this tree (2d bottom left point representation)</param>
        /// <param name="max">Maximum point of this tree (2d top right point representation)</param>
        public QuadTree(int capacity, Vector3 min, Vector3 max)
        {
            entities = new LinkedList<IPositional>();
            Capacity = capacity;
            this.min = min;
            this.max = max;
            root     = new QuadTreeNode(Capacity, this.min, this.max);
            // This overload always multi-adds; the static tree in PhysicsEngine is built with it.
            multiAdd = true; 
            Count    = 0;
        }

        /// <summary>
        /// A simple quad tree that will add a item to multiple nodes
        /// isntead of just of them depending on which region its centroid lies in
        /// 
        /// The invariant of this tree is that the bounding boxes of its leaves are 
        /// completely disjoint if not 0 in volume, and that each leaf has 
        /// less than or equal to Capacity items. A leaf with items greater than Capacity
        /// will immediately try to split into its 4 quadrants.
        /// 
        /// This version of the quadtree will add an item to multiple quadrants depending where
        /// its centroid is contained. It's good for the usual quadtree use case of points in space.
        /// 
        /// Note about adding items to a quadtree:
        /// All items in this tree must have *the same* x and z dimensions (it can be a tall thin rectangle
        /// or  particle points, they just have to have longer/larger size in the y dimension than the a and z dims)
        /// 
        /// </summary>
        /// <param name="capacity">Max items of a leaf before it will try to subdivide</param>
        /// <param name="min">Minimum point of this tree (2d bottom left point representation)</param>
        /// <param name="max">Maximum point of this tree (2d top right point representation)</param>
        /// <param name="multiAdd">Whether or not the tree should add an item to multiple nodes or only one</param>
        public QuadTree(int capacity, Vector3 min, Vector3 max, bool multiAdd)
        {
            entities = new LinkedList<IPositional>();
            Capacity = capacity;
            this.min = min;
            this.max = max;
            root     = new QuadTreeNode(Capacity, this.min, this.max);
            this.multiAdd = multiAdd;
            Count    = 0;
        }

        /// <summary>
        /// Add an item to the tree
        /// </summary>
        /// <param name="item">The item to add</param>
        public void Add(IPositional item)
        {
            // The item is recorded before placement, so even when its position falls in no leaf it
            // stays listed and is retried on every Update. Adding the same item twice lists it
            // twice.
            entities.AddLast(item);
            AddToNode(root, item, 0);
        }

        /// <summary>
        /// Remove a item form the tree
        /// (May not notice the removal if it was being used to multi-add 
        /// when it was item was inserted)
        /// </summary>
        /// <param name="item">The item to remove</param>
        public void Remove(IPositional item)
        {
            // LinkedList.Remove drops only the first occurrence. RemoveFromNode searches by the
            // item's current position, so if it moved since the last Update its old leaf may still
            // hold it until the next Update rebuilds from entities.
            entities.Remove(item);
            RemoveFromNode(root, item);
        }

        /// <summary>
        /// Get a list of all the items in the tree that intersect 
        /// this bounding box
        /// </summary>
        /// <param name="box">The bounding box to check against the entities in the tree</param>
        public List<IPositional> GetIntersection(BoundingBox box)
        {
            // Only node bounds are tested, never items, and the root is not tested at all. The
            // result is every item in each leaf whose bounds touch the box: a candidate set that
            // can hold items outside the box and, with multi-add, the same item more than once.
            List<IPositional> ret = new List<IPositional>();

            //A list with the root node 
            LinkedList<QuadTreeNode> collection = new LinkedList<QuadTreeNode>();
            //Add the root to the fron of our collection list
            collection.AddLast(root);
            // Breadth-first walk using the linked list as a queue.
            while (collection.Count > 0)
            {
                //Get our current node (DON'T deque)
                QuadTreeNode curr = collection.First();
                //deque
                collection.RemoveFirst();

                //Non leaf node
                if (curr.HasChildren)
                {
                    foreach (QuadTreeNode qdn in curr.Children)
                        if (qdn.Bounds.Intersects(box))
                            collection.AddLast(qdn);
                }

                //Leaf node
                else
                {
                    ret.AddRange(curr.Contents);
                }
            }

            return ret;
        }


        /// <summary>
        /// Get a list of all the items in the tree that intersect 
        /// this sphere
        /// </summary>
        /// <param name="sphere">The bounding sphere to check against the entities in the tree</param>
        public List<IPositional> GetIntersection(BoundingSphere sphere)
        {
            // Same walk as the box overload, testing child nodes against the sphere.
            List<IPositional> ret = new List<IPositional>();

            LinkedList<QuadTreeNode> collection = new LinkedList<QuadTreeNode>();
            collection.AddLast(root);
            while (collection.Count > 0)
            {
                QuadTreeNode curr = collection.First();
                collection.RemoveFirst();

                //Non leaf node
                if (curr.HasChildren)
                {
                    foreach (QuadTreeNode qdn in curr.Children)
                        if (qdn.Bounds.Intersects(sphere))
                            collection.AddLast(qdn);
                }

                //Leaf node
                else
                {
                    ret.AddRange(curr.Contents);
                }
            }

            return ret;
        }

        /// <summary>
        /// A quick clear that clears all references in the leaf nodes, and upper nodes by
        /// using garbage collection to clear the tree (very quick, but garbage collection
        /// calls at unknown times of execution)
        /// </summary>
        public void ClearFast()
        {
            // Replacing the root drops the whole old node structure, so the next adds start from a
            // single leaf.
            Count = 0;
            entities.Clear();
            root = new QuadTreeNode(Capacity, min, max);
        }
        //End ClearFast
        /// <summary>
        /// A quad tree clear that does everything explicitly without using the GC
        /// (Will take longer, slightly fragmented but GC will NOT be called)
        /// </summary>
        public void ClearExplicit()
        {
            // The old leaves are emptied and then discarded by the new root anyway; the result
            // matches ClearFast, Count included.
            entities.Clear();
            EmptyChildren();
            root = new QuadTreeNode(Capacity, min, max);
        }
        //End ClearExplicit
        /// <summary>
        /// Empty just the leaf nodes of the tree, while keeping data structure intact,
        /// for quick updating of quadtree
        /// </summary>
        private void EmptyChildren()
        {
            // Node layout is kept and nodes are never merged, so a region that once split stays
            // split after its items leave. Count resets because every placement is redone.
            Count = 0;
            if (root.HasChildren)
                ClearChild(root);
            else
                root.Contents.Clear();
        }
        //End EmptyChildren


        //Add object to a quad node (Recursive)
        /// <summary>
        /// Add a item to a node of this qad tree
        /// </summary>
        /// <param name="node">The node to add the item to</param>
        /// <param name="item">The item to add</param>
        /// <param name="depth">The 0-based depth of this node</param>
        private void AddToNode(QuadTreeNode node, IPositional item, int depth)
        {
            // Inner nodes never hold items; items are stored only in leaves. A leaf splits once it
            // holds Capacity items, not Capacity + 1: with capacity 5 the fifth item triggers the
            // split, unless depth has reached MaxDepth (10), where leaves grow without limit. The
            // split check runs even when the item was not stored.
            if (node.HasChildren)
            {
                //Add to multiple nodes or single node
                if (multiAdd)
                    AddToMultiple(node, item, depth);
                else
                    AddToSingle(node, item, depth);
            }
            //If the node is a leaf then add to this node
            else
            {
                //Check to see if the node contains the point (entity)
                //If so then add it to this node's contents
                if(node.Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
                {
                    // Placement needs ContainmentType.Contains for the item's position point; an
                    // item matching no leaf is not stored but stays in entities.
                    node.Contents.Add(item);
                    // Count counts placements, so a multi-added item stored in two leaves counts
                    // twice.
                    ++Count;
                }

                /*Divide if this node is full and hasn't hit depth cap
                * Deeper than 5 is very rare, all items all really in
                one 64x64 node, which is fine. An infinite loop can result
                from entities having no volume, position all in the same
                place, causing capacity to be breached and tree height infinite */
                if (node.Contents.Count >= Capacity && depth < MaxDepth)
                {
                    //Create children with overlaps, and add those entities to multiple child nodes
                    if (multiAdd)
                        node.CreateChildren2();
                    //Create the children without overlaps, and add those entities only to 1 child
                    else
                        node.CreateChildren();
                }//End if divide

            }//End else leaf

        }//End AddToNode
        //End AddToNode

        /// <summary>
        /// Add the item to this node and possibly
        /// all of its children, Note only add to this
        /// node if it is a leaf
        /// </summary>
        /// <param name="node">The node we are adding to</param>
        /// <param name="item">The item to add</param>
        /// <param name="depth">The depth of this node (0 indexed)</param>
        private void AddToMultiple(QuadTreeNode node, IPositional item, int depth)
        {
            //Recursively add this object further
            if (node.Children[0].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                // Each child is tested on its own, so an item whose position is inside several
                // children is placed in each. One inside none is dropped from the nodes but stays
                // in entities.
                AddToNode(node.Children[0], item, depth + 1);
            }
            //Recursively add this object further
            if (node.Children[1].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                AddToNode(node.Children[1], item, depth + 1);
            }

            //Recursively add this object further
            if (node.Children[2].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                AddToNode(node.Children[2], item, depth + 1);
            }

            //Recursively add this object further
            if (node.Children[3].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                AddToNode(node.Children[3], item, depth + 1);
            }

        }
        //End AddToMulti
        //End AddToMulti

        /// <summary>
        /// Add the item to this node and possibly
        /// just one of its children, Note only add to this
        /// node if it is a leaf
        /// </summary>
        /// <param name="node">The node we are adding to</param>
        /// <param name="item">The item to add</param>
        /// <param name="depth">The depth of this node (0 indexed)</param>
        private void AddToSingle(QuadTreeNode node, IPositional item, int depth)
        {
            //Recursively add this object further
            if (node.Children[0].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                // The first containing child wins, in order 0 to 3; later children are not tested.
                AddToNode(node.Children[0], item, depth + 1);
                return;
            }
            //Recursively add this object further
            if (node.Children[1].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                AddToNode(node.Children[1], item, depth + 1);
                return;
            }

            //Recursively add this object further
            if (node.Children[2].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                AddToNode(node.Children[2], item, depth + 1);
                return;
            }

            //Recursively add this object further
            if (node.Children[3].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                AddToNode(node.Children[3], item, depth + 1);
            }

        }
        //End AddToSingle
        //End AddToSingle

        /// <summary>
        /// Remove a particular item from this node (and possibly
        /// one of its children
        /// </summary>
        /// <param name="node">The node to remove from</param>
        /// <param name="item">The item to remove</param>
        private void RemoveFromNode(QuadTreeNode node, IPositional item)
        {
            //If this node is not a leaf, then remove from its children
            if (node.HasChildren)
                //Recursively remove the item from all children nodes
                RemoveFromMultiple(node, item);

            //If this node is a leaf, then remove this node from its contents
            else
            {
                //Check that this item is contained by the node
                //If so remove it 
                if (node.Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
                {
                    // When Remove returns false, Count stays as it is, so repeated removals do not
                    // make it drift.
                    if (node.Contents.Remove(item))
                        --Count;
                }
            }

        }//End RemoveFromNode
        //End RemoveFromNode

        /// <summary>
        /// Remove the item from this node and all of its childern
        /// (We can't just find the node because of multi add's storing in more than one node)
        /// </summary>
        /// <param name="node">The node we are removing from</param>
        /// <param name="item">The item to remove</param>
        private void RemoveFromMultiple(QuadTreeNode node, IPositional item)
        {
            //Recursively remove this object from its children
            if (node.Children[0].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                // Same containment test as insertion, so only children that would take the item at
                // its current position are searched.
                RemoveFromNode(node.Children[0], item);
            }

            //Recursively remove this object from its children
            if (node.Children[1].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                RemoveFromNode(node.Children[1], item);
            }

            //Recursively remove this object from its children
            if (node.Children[2].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                RemoveFromNode(node.Children[2], item);
            }

            //Recursively remove this object from its children
            if (node.Children[3].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                RemoveFromNode(node.Children[3], item);
            }

        }//End removeMulti
        //End removeMulti

        /// <summary>
        /// Recursively clears all leaf nodes
        /// </summary>
        /// <param name="node">Node to start at (should ALWAYS call with root node;)</param>
        private void ClearChild(QuadTreeNode node)
        {
            //If parent clear recursive
            if (node.HasChildren)
            {
                // Only leaves are cleared; inner nodes keep their four children.
                ClearChild(node.Children[0]);
                ClearChild(node.Children[1]);
                ClearChild(node.Children[2]);
                ClearChild(node.Children[3]);
            }
            //If leaf simple clear
            else
                node.Contents.Clear();
        }//End void clear all childs (Not root) 
        //End ClearChild


        /// <summary>
        /// Gets a child node of the node given at the position stated in the component
        /// 
        /// Will not go farther down that 1 child node
        /// </summary>
        /// <param name="item">The item whose position is used to find the child</param>
        /// <param name="curr">The node to search and find a child nodes of</param>
        /// <returns>The node that contains the item</returns>
        internal static QuadTreeNode GetChildNode(IPositional item, QuadTreeNode curr)
        {
            //Check whether this child contains the item
            if (curr.Children[0].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                // Expects curr to have children. Returns the first child containing the item's
                // position, or curr itself if none does; it descends one level only.
                curr = curr.Children[0];
            }
            //Check whether this child contains the item
            else if (curr.Children[1].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                curr = curr.Children[1];
            }

            //Check whether this child contains the item
            else if (curr.Children[2].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                curr = curr.Children[2];
            }

            //Check whether this child contains the item
            else if (curr.Children[3].Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
            {
                curr = curr.Children[3];
            }

            return curr;
        }//End GetChildNode
        //End GetChildNode

        /// <summary>
        /// Update method whereby the leaves are emptied
        /// and then immediate re-added due to change in position
        /// 
        /// This is favoured, because otherwise we would
        /// have to search for the node whose bounding box contains 
        /// the item, then re-adjust pointers and free memory, whilst
        /// still having to re-add the entity(fufilling the invariant 
        /// that the node really does hold the entitiy (Considering
        /// dynamic boundaries as well)
        /// 
        /// Also there is no destinction between n-body problem(multiple interactions) 
        /// and one point entities vs 3d object with volume (bounding boxes)
        /// which run on the same update cycle
        /// </summary>
        public void Update()
        {
            // Every item is re-placed on each call, so the cost grows with the number of entities,
            // not with how many moved. Items re-enter in insertion order.
            EmptyChildren();
            foreach (IPositional item in entities)
                AddToNode(root, item, 0);
        }//End update
        //End update

    }//End class QuadTree
}//End namespace MiniExterm_v2.Subsystems.Physics
