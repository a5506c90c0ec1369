/*
 * Posts one prepared message to the GameController once more than the given number of milliseconds
 * of game time has built up in Update. The triggered flag limits it to a single send. Afterwards
 * Update keeps counting but never sends again.
 */
using MiniExterm_v2.Components.AI;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems;
using MiniExterm_v2.Components.Graphics;

namespace MiniExterm_v2.Components.Triggers {
    public class TimerMessage : IAiComponent {
        private double elapsed;
        private double duration;
        private IMessage msg;
        private bool triggered;

        public TimerMessage(double timeMilliseconds, IMessage msg) {
            this.elapsed = 0.0d;
            this.duration = timeMilliseconds;
            this.triggered = false;
            this.msg = msg;
        }

        public override Vector3 GetPosition() {
            return MiniExterm_v2.Subsystems.Graphics.GraphicsEngine.camera.Position;
        }

        public override void Update(GameTime time) {
            this.elapsed += time.ElapsedGameTime.Milliseconds;

            // Strictly greater: a duration of 1000 with 16 ms frames fires on the 63rd frame, at
            // 1008 ms, not the 62nd, at 992 ms.
            if (!this.triggered && this.elapsed > this.duration) {
                this.triggered = true;
                this.elapsed = 0.0;
                MiniExterm_v2.Subsystems.GameController.GameController.AddMessage(this.msg);
            }
        }

        public override void ProcessMessage(MiniExterm_v2.Subsystems.GameController.IMessage message) {
        }
    }
}
