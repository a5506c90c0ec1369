/*
 * Calls a stored delegate with its parameter list each time a raw input message shows one chosen
 * action pressed. It listens only on the input group and responds as soon as it is registered.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Input;
using System.Collections.Generic;
using MiniExterm_v2.Subsystems.GameController.Messages;

namespace MiniExterm_v2.Components.Input
{
    /// <summary>
    /// Map a function to some input type.
    /// </summary>
    public class InRawFunction : IComponent
    {
        public delegate void OnPress(IList<object> param);

        private InputEngine.Action action;
        private OnPress func;
        private IList<object> param;

        public InRawFunction(InputEngine.Action action, OnPress press, IList<object> param)
        {
            this.action = action;
            this.func = press;
            this.param = param;
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Type == MESSAGE_TYPE.INPUT_RAW)
            {
                InputEngine.RawInputMessage raw = message as InputEngine.RawInputMessage;
                // Messages of type INPUT_RAW that are not RawInputMessage objects fail the as-cast
                // and are skipped.
                if (raw != null)
                {
                    // Apressed is one bit within the action's state value, so other bits set
                    // alongside it do not block the call.
                    if ((raw.states[(int)action] & (int)InputEngine.PressType.Apressed) > 0)
                    {
                        func(param);
                    }
                }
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
