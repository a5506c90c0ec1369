/*
 * Swaps two graphics by alpha after a delay, once a trigger with a chosen id fires. ProcessMessage
 * listens on the TRIGGERS group and only marks a swap as pending when a TRIGGER_EVENT carries the
 * matching id. Update then adds up elapsed game time and, once the total passes start
 * milliseconds, swaps the alphas and clears the pending flag. Unlike GxSwitch, the constructor
 * leaves both alphas as they were given.
 */
using MiniExterm_v2.Subsystems.GameController;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System.Diagnostics;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Components.AI;

namespace MiniExterm_v2.Components.Graphics
{
    public class GxSwitchOnEvent : IAiComponent
    {
        public GxSwitchOnEvent(IGraphicsComponent first, IGraphicsComponent second, int id, int start)
        {
            this.first = first;
            this.second = second;
            triggerId = id;
            this.start = start;
            elapsed = 0;
            triggered = false;
            showingFirst = true;
        }

        public override Vector3 GetPosition()
        {
            return first.Position;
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
            if (message.Type == MESSAGE_TYPE.TRIGGER_EVENT)
            {
                // The cast assumes every TRIGGER_EVENT message is a TriggerEventMessage. Any other
                // class carrying that type throws InvalidCastException here.
                TriggerEventMessage event_message = (TriggerEventMessage)message;
                if (event_message.ID == triggerId)
                {
                    triggered = true;
                }
            }
        }

        public override void Update(GameTime time)
        {
            if (triggered)
            {
                // TimeSpan.Milliseconds is only the millisecond component (0 to 999), so a frame
                // of a second or more adds less than its full length.
                elapsed += time.ElapsedGameTime.Milliseconds;

                // Example: with start 500 and 16 ms frames, the swap happens on the 32nd update,
                // when elapsed reaches 512. elapsed is not reset afterwards, so a later trigger
                // passes this test on its next update.
                if (elapsed > start)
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
                    triggered = false;
                }
            }
        }


        private IGraphicsComponent first;
        private IGraphicsComponent second;

        private bool showingFirst;
        private int triggerId;
        private int start;
        /// <summary>
        /// Milliseconds added up since the first trigger. Counting only happens while a swap is
        /// pending.
        /// </summary>
        private int elapsed;
        private bool triggered;
    }
}
