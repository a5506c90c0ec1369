/*
 * Switches to a given screen a set delay after a trigger message with a matching ID.
 * ProcessMessage arms it and restarts its clock. Update counts game time and, once the delay is
 * reached, sets ScreenManager.nextScreen and disarms. Register joins the TRIGGERS message group so
 * the trigger can reach it.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExterm_v2.Components.Triggers
{
    /// <summary>
    /// Changes to a screen a given time after a trigger
    /// </summary>
    public class EventScreenChange : IAiComponent
    {
        private int triggerId;
        private GameScreen screen;
        private double delay;
        private double elapsed;
        private bool triggered;

        public EventScreenChange(int id, GameScreen screen, double delayMilliseconds = 0)
        {
            this.triggerId = id;
            this.screen = screen;
            this.delay = delayMilliseconds;
            elapsed = 0;
            triggered = false;
        }

        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }

        public override void Update(GameTime time)
        {
            if (triggered)
            {
                elapsed += time.ElapsedGameTime.Milliseconds;
                // The test is greater-or-equal, so the default delay of 0 switches on the first
                // Update after the trigger, even if that frame adds 0 ms.
                if (elapsed >= delay)
                {
                    // Disarming sets the screen once per trigger; a later trigger arms it again.
                    triggered = false;
                    ScreenManager.nextScreen = screen;
                }
            }
        }

        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.TRIGGERS);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            // The && short-circuits, so the cast runs only on TRIGGER_EVENT messages.
            if (message.Type == MESSAGE_TYPE.TRIGGER_EVENT && ((TriggerEventMessage)message).ID == triggerId)
            {
                triggered = true;
                elapsed = 0;
            }
        }
    }
}
