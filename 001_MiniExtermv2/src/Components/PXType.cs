/*
 * Picks between a box and a sphere shape, with Box as the default.
 */
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Components
{
    public enum PXType
    {
        Box,
        Sphere,
    }
}
