/*
 * Runs a single particle callback once a start delay has passed, with or without a fixed position.
 * Update accumulates frame time and, on the first frame where it exceeds startDelay, calls
 * whichever delegate the chosen constructor stored, then latches triggered so it never fires
 * again. It ignores all messages and reports the camera position as its own.
 */
using Microsoft.Xna.Framework;

using MiniExterm_v2.Components.AI;

using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.AI
{
    public class TimerParticles : IAiComponent
    {
        public delegate void ParticleFunction();
        public delegate void ParticleFunctionWithPosition(Vector3 position);

        ParticleFunction func;
        ParticleFunctionWithPosition func2;

        Vector3 posInfo;

        int elapsed;
        int startDelay;

        bool triggered;

        /// <summary>
        /// The position-taking form stores its callback in func2 and leaves func null, which is
        /// what steers Update to the positional call.
        /// </summary>
        public TimerParticles(ParticleFunctionWithPosition func, Vector3 posInfo, int startDelay) : base(true)
        {
            this.func2 = func;
            this.posInfo = posInfo;

            elapsed = 0;
            this.startDelay = startDelay;
            triggered = false;
        }

        public TimerParticles(ParticleFunction func, int startDelay) : base(true)
        {
            this.func = func;

            elapsed = 0;
            this.startDelay = startDelay;
            triggered = false;
        }

        public override void ProcessMessage(IMessage message)
        {
        }

        public override void Update(GameTime time)
        {
            elapsed += time.ElapsedGameTime.Milliseconds;

            // Example: with startDelay 500 and 16 ms frames, elapsed reaches 512 on the 32nd frame
            // and the callback runs then, once.
            if (elapsed > startDelay && !triggered)
            {
                // A non-null func means the positionless constructor was used; otherwise func2 is
                // the one that was set.
                if (func != null)
                {
                    func();
                }
                else
                {
                    func2(posInfo);
                }

                triggered = true;
            }
        }

        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }
    }
}
