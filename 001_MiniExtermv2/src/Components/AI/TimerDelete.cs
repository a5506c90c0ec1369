/*
 * Marks an entity for disposal once more game time than the given delay in milliseconds has passed
 * since its first Update.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.AI
{
    /// <summary>
    /// Deletes an entity after a given amount of time
    /// </summary>
    public class TimerDelete : IAiComponent
    {
        private Entity entity;
        private double delay;
        private double elapsed;

        public TimerDelete(Entity e, double delayMilliseconds)
        {
            this.entity = e;
            this.delay = delayMilliseconds;
            elapsed = 0;
        }

        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }

        public override void Update(GameTime time)
        {
            // TotalMilliseconds keeps fractions of a millisecond, so short frames still add up
            // exactly.
            elapsed += time.ElapsedGameTime.TotalMilliseconds;
            // The test is strictly greater. Once it is met, Dispose is set again on every later
            // Update.
            if (elapsed > delay)
                entity.Dispose = true;
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
