/*
 * Wraps a BoundingBox struct in a class, so that holders share one box. The field and the property
 * read and write the same value.
 */
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Subsystems.Physics
{
    public class BoundingBoxContainer
    {
        public BoundingBox bounds;

        public BoundingBox Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }
    }
}
