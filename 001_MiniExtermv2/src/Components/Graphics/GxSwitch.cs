/*
 * Toggles between two graphics by alpha whenever a message of one configured group and type
 * arrives. The constructor shows the first graphic and hides the second. Each matching message
 * then swaps which one is visible. The component registers with the game controller for that group
 * only.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Graphics
{
    public class GxSwitch : IComponent
    {
        public GxSwitch(IGraphicsComponent first, IGraphicsComponent second, MESSAGE_GROUP group, MESSAGE_TYPE type)
        {
            this.first = first;
            this.second = second;

            this.first.Alpha = 1;
            this.second.Alpha = 0;

            this.group = group;
            this.type = type;

            showingFirst = true;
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


        public override void ProcessMessage(MiniExterm_v2.Subsystems.GameController.IMessage message)
        {
            // Both group and type must match. Starting with the first graphic shown, one message
            // shows the second and another shows the first again, so an even number of messages
            // restores the original state.
            if (message.Group == group && message.Type == type)
            {
                // Switch from whichever is showing now
                if (showingFirst)
                {
                    first.Alpha = 0;
                    second.Alpha = 1;
                }
                else
                {
                    first.Alpha = 1;
                    second.Alpha = 0;
                }

                showingFirst = !showingFirst;
            }
        }

        private IGraphicsComponent first;
        private IGraphicsComponent second;

        /// <summary>
        /// Tracks which graphic currently has alpha 1. It must flip on every swap to stay in step
        /// with the alphas.
        /// </summary>
        private bool showingFirst;

        private MESSAGE_GROUP group;
        private MESSAGE_TYPE type;
    }
}
