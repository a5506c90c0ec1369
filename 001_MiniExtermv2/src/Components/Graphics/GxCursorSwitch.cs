/*
 * Swaps between two cursor graphics using alpha alone. The hand starts hidden. Each CURSOR_SWITCH
 * message shows the hand and hides the arrow when Inside is true, and does the reverse when it is
 * false.
 */
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Graphics
{
    /// <summary>
    /// Shows the cursor's arrow, or its pointing hand while it is over a button
    /// </summary>
    public class GxCursorSwitch : IComponent
    {
        private IGraphicsComponent arrow;
        private IGraphicsComponent hand;

        public GxCursorSwitch(IGraphicsComponent arrow, IGraphicsComponent hand)
        {
            this.arrow = arrow;
            this.hand = hand;
            this.hand.Alpha = 0.0f;
        }

        public override void Register()
        {
            base.Register();
            // Joining the INPUT message group is what delivers the cursor switch messages.
            // UnRegister removes the component again.
            GameController.RegisterComponent(this, MESSAGE_GROUP.INPUT);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Type == MESSAGE_TYPE.CURSOR_SWITCH)
            {
                bool inside = ((MsgCursorSwitch)message).Inside;
                hand.Alpha = inside ? 1.0f : 0.0f;
                arrow.Alpha = inside ? 0.0f : 1.0f;
            }
        }
    }
}
