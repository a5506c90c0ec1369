/*
 * Describes the world view as a position and zoom held in a PositionInformationComponent. It turns
 * them into the matrix GraphicsEngine applies to world layers.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;

namespace MiniExterm_v2.Subsystems.Graphics
{
    /// <summary>
    /// The view onto the world layers: its position is the centre of the screen
    /// </summary>
    public class Camera
    {
        public PositionInformationComponent posInfo = new PositionInformationComponent();

        public Vector3 Position
        {
            get { return posInfo.Position; }
            set { posInfo.Position = value; }
        }

        public float Zoom { get; set; }

        public Camera()
        {
            Reset();
        }

        public void Reset()
        {
            // Centred on the virtual screen's middle (960, 540) at zoom 1, Transform is the
            // identity.
            Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, GraphicsEngine.VIRTUAL_HEIGHT / 2, 0);
            Zoom = 1;
        }

        public Matrix Transform
        {
            get
            {
                // XNA matrices apply left to right. The camera position is moved to the origin,
                // zoomed about, then moved to the screen centre, so Position always lands at (960,
                // 540) whatever the zoom.
                return Matrix.CreateTranslation(-Position.X, -Position.Y, 0) *
                       Matrix.CreateScale(Zoom, Zoom, 1) *
                       Matrix.CreateTranslation(GraphicsEngine.VIRTUAL_WIDTH / 2f, GraphicsEngine.VIRTUAL_HEIGHT / 2f, 0);
            }
        }
    }
}
