/*
 * Orders graphics layers from BACK3 at 0 to OVERLAY4 at 10; NUM_LAYERS, placed last, equals the
 * layer count, 11.
 */
using System.Linq;

namespace MiniExterm_v2.Subsystems.Graphics
{
    /// <summary>
    /// Enumerable for the graphics layers.
    /// </summary>
    public enum GRAPHICS_LAYER
    {
        BACK3,
        BACK2,
        BACK1,
        MAIN,
        FRONT1,
        FRONT2,
        FRONT3,
        OVERLAY1,
        OVERLAY2,
        OVERLAY3,
        OVERLAY4,
        NUM_LAYERS,
    }
}
