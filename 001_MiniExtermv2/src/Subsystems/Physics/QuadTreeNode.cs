using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;

namespace MiniExterm_v2.Subsystems.Physics
{
    /// <summary>
    /// A node of the QuadTree: a leaf holds items, an inner node holds its four quadrants
    /// </summary>
    public class QuadTreeNode
    {
        //How much the quadrants made by CreateChildren2 reach into their neighbours, as a share of their size
        private const float Overlap = 0.05f;

        /// <summary>
        /// Every child gets the same capacity; here it only sets the starting size of each Contents
        /// list.
        /// </summary>
        private int capacity;

        public BoundingBox Bounds { get; private set; }
        public List<IPositional> Contents { get; private set; }
        public QuadTreeNode[] Children { get; private set; }

        public bool HasChildren
        {
            get { return Children != null; }
        }

        public QuadTreeNode(int capacity, Vector3 min, Vector3 max)
        {
            this.capacity = capacity;
            Bounds = new BoundingBox(min, max);
            Contents = new List<IPositional>(capacity);
        }

        /// <summary>
        /// Splits this leaf into four quadrants and moves each item into the one holding its position
        /// </summary>
        public void CreateChildren()
        {
            // The old list is set aside and Contents replaced, so once split this node keeps an
            // empty list and only its children hold items.
            List<IPositional> items = Contents;
            Contents = new List<IPositional>(capacity);
            Split(0);
            foreach (IPositional item in items)
            {
                //an item on the line between quadrants goes to the first one it touches; one that has moved out is dropped, as Add drops it
                QuadTreeNode child = QuadTree.GetChildNode(item, this);
                if (child == this)
                    child = Children.FirstOrDefault(c => c.Bounds.Contains(item.GetPosition()) != ContainmentType.Disjoint);
                if (child != null)
                    child.Contents.Add(item);
            }
        }

        /// <summary>
        /// Splits this leaf into four slightly overlapping quadrants and adds each item to every one holding its position
        /// </summary>
        public void CreateChildren2()
        {
            // Unlike CreateChildren, the items stay in Contents until every child has been filled,
            // and are cleared only after.
            Split(Overlap);
            foreach (IPositional item in Contents)
            {
                foreach (QuadTreeNode child in Children)
                {
                    // An item in an overlap strip is added to every quadrant that contains it, so
                    // one item can sit in several leaves.
                    if (child.Bounds.Contains(item.GetPosition()) == ContainmentType.Contains)
                        child.Contents.Add(item);
                }
            }
            Contents.Clear();
        }

        private void Split(float overlap)
        {
            // Worked numbers: X and Y from 0 to 100 with overlap 0.05 give mid 50 and margin 2.5,
            // so the first quadrant spans 0 to 52.5 in both.
            Vector3 min = Bounds.Min, max = Bounds.Max;
            Vector3 mid = (min + max) / 2;
            Vector3 margin = (max - min) / 2 * overlap;
            // Z is not split or widened, so every quadrant keeps the parent's full depth.
            margin.Z = 0;

            // Order is low-X/low-Y, high-X/low-Y, low-X/high-Y, high-X/high-Y. Each quadrant grows
            // only on its inner sides, so none reaches past the parent. With overlap 0 they meet
            // exactly at mid.
            Children = new QuadTreeNode[]
            {
                new QuadTreeNode(capacity, new Vector3(min.X, min.Y, min.Z), new Vector3(mid.X, mid.Y, max.Z) + margin),
                new QuadTreeNode(capacity, new Vector3(mid.X, min.Y, min.Z) - new Vector3(margin.X, 0, 0), new Vector3(max.X, mid.Y, max.Z) + new Vector3(0, margin.Y, 0)),
                new QuadTreeNode(capacity, new Vector3(min.X, mid.Y, min.Z) - new Vector3(0, margin.Y, 0), new Vector3(mid.X, max.Y, max.Z) + new Vector3(margin.X, 0, 0)),
                new QuadTreeNode(capacity, new Vector3(mid.X, mid.Y, min.Z) - margin, new Vector3(max.X, max.Y, max.Z)),
            };
        }
    }
}
