/*
 * Listens on the message group given to the constructor and sets the wrapped graphic's Alpha to 0
 * when a message of the matching type arrives. Nothing here makes the graphic visible again.
 */
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Graphics
{
    /// <summary>
    /// Hides a graphic when a message of the given group and type arrives
    /// </summary>
    public class GxHideOnEvent : IComponent
    {
        private MESSAGE_GROUP group;
        private MESSAGE_TYPE type;
        private IGraphicsComponent component;

        public GxHideOnEvent(MESSAGE_GROUP group, MESSAGE_TYPE type, IGraphicsComponent c)
        {
            this.group = group;
            this.type = type;
            this.component = c;
        }

        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, group);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            // Both group and type must match, so other messages in the same group are ignored.
            if (message.Group == group && message.Type == type)
            {
                this.component.Alpha = 0.0f;
            }
        }
    }
}
