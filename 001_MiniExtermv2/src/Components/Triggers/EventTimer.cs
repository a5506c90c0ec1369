using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.Triggers
{
    /// <summary>
    /// Will trigger an event after a given amount of time 
    /// </summary>
    public class EventTimer : IAiComponent
    {
        private double elapsed; // time elapsed since created or last trigger
        private double duration; // how long til next trigger
        private int emitId; // ID of the trigger message
        private bool repeat; // false if only trigger once
        private bool triggered; // Trigger once
        /// <summary>
        /// Instantiate a new EventTimer
        /// </summary>
        /// <param name="timeMilliseconds">Milliseconds til next trigger</param>
        /// <param name="id">ID of the triggers</param>
        /// <param name="repeat">False if only trigger once</param>
        public EventTimer(double timeMilliseconds, int id, bool repeat)
        {
            elapsed = 0;
            duration = timeMilliseconds;
            emitId = id;
            triggered = false;
            this.repeat = repeat;
        }

        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }

        public override void Update(GameTime time)
        {
            elapsed += time.ElapsedGameTime.Milliseconds;
            // A one-shot timer stops firing after its first trigger. A repeating one keeps
            // checking.
            if (!triggered || repeat)
            {
                // Trigger Event
                if (elapsed > duration)
                {
                    triggered = true;
                    // Each period restarts from zero, so overshoot past duration is not carried
                    // into the next period.
                    elapsed = 0;
                    TriggerEventMessage msg = new TriggerEventMessage(emitId);
                    GameController.AddMessage(msg);
                }
            }
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
