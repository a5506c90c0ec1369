/*
 * Holds an entity's position and orientation for other components to read by reference. It reacts
 * to no messages and does only the base registration.
 */
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Components {
    public class PositionInformationComponent : IComponent {
        public Vector3 Position { get; set; }
        private Vector3 orientation;

        public Vector3 Orientation {
            get { return orientation; }
            set { orientation = value; }
        }

        public override void Register() {
            base.Register();
        }

        public override void UnRegister() {
            base.UnRegister();
        }

        public override void ProcessMessage(MiniExterm_v2.Subsystems.GameController.IMessage message) {
        }
    }
}
