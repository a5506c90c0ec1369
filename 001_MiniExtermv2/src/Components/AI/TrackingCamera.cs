/*
 * Keeps the shared graphics camera following one position component with a dead zone. The camera
 * moves only when the followed position leaves a window measured from the camera position, and
 * then only far enough to put the position back on that window's edge. The camera starts at the
 * followed position, and Update writes the result to GraphicsEngine.camera every frame.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.AI
{
    public class TrackingCamera : IAiComponent
    {
        private PositionInformationComponent posInfo;

        private Vector3 cameraPosition;

        /// <summary>
        /// X and Y are the left and top offsets from the camera. Width and Height are read as the
        /// right and bottom offsets, not as sizes.
        /// </summary>
        private Rectangle deadZone;

        public TrackingCamera(PositionInformationComponent posInfo, Rectangle deadZone)
        {
            this.posInfo = posInfo;
            this.cameraPosition = posInfo.Position;
            this.deadZone = deadZone;
            GraphicsEngine.camera.Position = cameraPosition;
        }

        public override Vector3 GetPosition()
        {
            return posInfo.Position;
        }

        public override void Update(GameTime time)
        {
            // Example: deadZone X=100, Width=500, camera X=0. A target at 650 passes 500, so the
            // camera X becomes 150 and the target sits on the right edge. A target at 80 would
            // move the camera X to -20.
            if (posInfo.Position.X < deadZone.X + cameraPosition.X)
            {
                cameraPosition.X = posInfo.Position.X - deadZone.X;
            }
            else if (posInfo.Position.X > deadZone.Width + cameraPosition.X)
            {
                cameraPosition.X = posInfo.Position.X - deadZone.Width;
            }

            if (posInfo.Position.Y < deadZone.Y + cameraPosition.Y)
            {
                cameraPosition.Y = posInfo.Position.Y - deadZone.Y;
            }
            else if (posInfo.Position.Y > deadZone.Height + cameraPosition.Y)
            {
                cameraPosition.Y = posInfo.Position.Y - deadZone.Height;
            }

            GraphicsEngine.camera.Position = cameraPosition;
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
