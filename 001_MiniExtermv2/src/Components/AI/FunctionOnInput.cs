/*
 * Calls a stored delegate with its stored parameter list when a raw input message shows menu
 * confirm or menu cancel pressed. Input is ignored until a LOADING_DONE system message arrives, so
 * presses during loading do nothing. That is why it listens on both the system and input groups.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm.Core.Utilities;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Components.Triggers;

namespace MiniExterm_v2.Components.AI
{
    public class FunctionOnInput : IAiComponent
    {
        public delegate void OnPress(IList<object> param);

        OnPress func;
        IList<object> param;
        bool active;

        public FunctionOnInput(OnPress press, IList<object> param)
            : base(true)
        {
            this.func = press;
            this.param = param;
        }

        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }
        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.SYSTEM);
            GameController.RegisterComponent(this, MESSAGE_GROUP.INPUT);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void Update(GameTime time)
        {

        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Group == MESSAGE_GROUP.SYSTEM &&
                message.Type == MESSAGE_TYPE.LOADING_DONE)
            {
                // Nothing here clears active, so every later confirm or cancel press fires the
                // delegate.
                active = true;
            }
            if (active)
            {
                InputEngine.RawInputMessage m;
                if (message.Group == MESSAGE_GROUP.INPUT &&
                    message.Type == MESSAGE_TYPE.INPUT_RAW)
                {
                    m = message as InputEngine.RawInputMessage;
                    // Each action's state is a bit field, and testing the Apressed bit picks out
                    // the press. Confirm and cancel are joined by OR, so pressing both in one
                    // message still calls func only once.
                    if (((m.states[(int)InputEngine.Action.MENU_CONFIRM] & (int)InputEngine.PressType.Apressed) > 0) ||
                        ((m.states[(int)InputEngine.Action.MENU_CANCEL] & (int)InputEngine.PressType.Apressed) > 0))
                    {
                        func(param);
                    }
                }
            }
        }
    }
}
