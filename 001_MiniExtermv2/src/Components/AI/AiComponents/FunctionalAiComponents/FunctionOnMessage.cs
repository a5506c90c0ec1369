using System;
using System.Collections.Generic;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.AI
{
    /// <summary>
    /// Allows a function to be bound to a component and called on a message
    /// </summary>
    public class FunctionOnMessage : IComponent
    {
        public delegate void OnPress(IList<object> param);
        private OnPress func;
        private IList<object> param;

        private MESSAGE_GROUP group;
        private MESSAGE_TYPE type;

        /// <summary>
        /// To be instantiated with a callback
        /// </summary>
        /// <param name="func">The callback to use</param>
        /// <param name="param">List of params to pass to the callback</param>
        /// <param name="group">Message group to listen on</param>
        /// <param name="type">Message type to listen for</param>
        public FunctionOnMessage(OnPress func, IList<object> param,
            MESSAGE_GROUP group, MESSAGE_TYPE type)
        {
            this.func = func;
            this.param = param;
            this.group = group;
            this.type = type;
        }

        public override void Register()
        {
            base.Register();
            // Registers only on the chosen group, but ProcessMessage still filters on both group
            // and type.
            GameController.RegisterComponent(this, group);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Group == this.group &&
                message.Type == this.type)
            {
                // The same param list instance is passed on every call. Changes the callback makes
                // to it are seen by later calls.
                this.func(param);
            }
        }
    }
}
