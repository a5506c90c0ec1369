/*
 * Wraps a BoundingSphere struct in a class, so that holders share one sphere. The field and the
 * property read and write the same value.
 */
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Subsystems.Physics
{
    public class BoundingSphereContainer
    {
        public BoundingSphere bounds;

        public BoundingSphere Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }
    }
}
