/*
 * Switches to the given screen the first time a raw input message shows the chosen action pressed.
 * Registering subscribes it to the INPUT message group.
 */
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExterm_v2.Components.Input
{
    /// <summary>
    /// Changes to a screen when an input action is pressed
    /// </summary>
    public class InRawChangeScreen : IComponent
    {
        private InputEngine.Action action;
        private GameScreen screen;
        /// <summary>
        /// Set on the first match so that later presses, while still registered, don't set the next
        /// screen again.
        /// </summary>
        private bool fired;

        public InRawChangeScreen(InputEngine.Action action, GameScreen screen)
        {
            this.action = action;
            this.screen = screen;
            this.fired = false;
        }

        public override void ProcessMessage(IMessage message)
        {
            InputEngine.RawInputMessage raw = message as InputEngine.RawInputMessage;
            // The states entry for the action is a bit set, and a non-zero AND with Apressed means
            // pressed. Messages of other types cast to null and are skipped.
            if (!fired && raw != null && (raw.states[(int)action] & (int)InputEngine.PressType.Apressed) > 0)
            {
                fired = true;
                ScreenManager.nextScreen = screen;
            }
        }

        public override void Register()
        {
            GameController.RegisterComponent(this, MESSAGE_GROUP.INPUT);
            base.Register();
        }

        public override void UnRegister()
        {
            GameController.UnRegister(this);
            base.UnRegister();
        }
    }
}
