/*
 * Sets ScreenManager.nextScreen to a given screen once more game time than the delay in
 * milliseconds has passed since its first Update.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExterm_v2.Components.Triggers
{
    /// <summary>
    /// Changes to a screen after a given amount of time
    /// </summary>
    public class TimerChangeScreen : IAiComponent
    {
        private GameScreen screen;
        private double delay;
        private double elapsed;
        private bool fired;

        public TimerChangeScreen(GameScreen screen, double delayMilliseconds)
        {
            this.screen = screen;
            this.delay = delayMilliseconds;
            elapsed = 0;
            fired = false;
        }

        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }

        public override void Update(GameTime time)
        {
            elapsed += time.ElapsedGameTime.Milliseconds;
            // fired keeps the screen from being set again on later frames, though elapsed keeps
            // growing. Example: a delay of 2000 with 16 ms frames fires on the 126th Update, since
            // 2016 > 2000 and 2000 is not.
            if (!fired && elapsed > delay)
            {
                fired = true;
                ScreenManager.nextScreen = screen;
            }
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
