/*
 * Lets callers ask any implementing object for its position in 3D space.
 */
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Components
{
    public interface IPositional
    {
        Vector3 GetPosition();
    }
}
