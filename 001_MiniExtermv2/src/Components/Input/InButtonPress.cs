/*
 * Clickable screen regions driven by cursor messages. InButtonPress tests a rectangle anchored at
 * a shared position. ProcessMessage sets triggered when an OK press with the matching alternate
 * flag lands inside it, and Update posts cursor-switch messages as the cursor enters and leaves.
 * Trigger events listed in EventIds can mute the region for Duration milliseconds.
 * InButtonPressNextScreen consumes triggered to play a sound and queue a screen change.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

using MiniExterm_v2.Subsystems;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExterm_v2.Components.Input
{
    public class InButtonPress : AI.IAiComponent
    {
        /// <summary>
        /// Set by a qualifying press and never cleared in this base class; subclasses read and
        /// reset it.
        /// </summary>
        protected bool triggered;
        protected PositionInformationComponent posInfo;
        protected Vector2 size, offset;
        /// <summary>
        /// When true only alternate presses count, when false only non-alternate ones.
        /// </summary>
        public bool AcceptAlternate;
        /// <summary>
        /// Remembers that a cursor-enter switch was posted, so the leave message is sent only once.
        /// </summary>
        private bool inside;

        public bool DisableOnEvent { get; set; }
        public List<int> EventIds { get; set; }
        public int Duration { get; set; }
        /// <summary>
        /// Milliseconds since the last muting trigger; it starts at 0, so with DisableOnEvent on
        /// the region stays inert until Update has added more than Duration.
        /// </summary>
        private int elapsed;

        public InButtonPress(PositionInformationComponent pos,
            Vector2 size, Vector2 offset)
        {
            this.triggered = false;
            this.posInfo = pos;
            this.size = size;
            this.offset = offset;
            this.AcceptAlternate = false;
            this.inside = false;

            this.DisableOnEvent = false;
            this.EventIds = new List<int>();
            this.IsSystemComponent = true;
        }

        public override void ProcessMessage(IMessage message)
        {
            // A listed trigger restarts the mute window.
            if (this.DisableOnEvent && message.Type == MESSAGE_TYPE.TRIGGER_EVENT &&
                this.EventIds.Contains( (message as Triggers.TriggerEventMessage).ID )
                )
            {
                this.elapsed = 0;
            }

            if (!this.DisableOnEvent ||
                this.elapsed > this.Duration)
            {
                if (message.Type == MESSAGE_TYPE.INPUT_CURSOR)
                {
                    MsgCursor msg = (message as MsgCursor);
                    if (msg != null)
                    {
                        if (msg.OkPressed)
                        {
                            if ((this.AcceptAlternate && msg.Alternate) ||
                                (!this.AcceptAlternate && !msg.Alternate))
                            {
                                // Position is the bottom-centre of the region: pos (200,300), size
                                // (100,40) and no offset give a rectangle covering x 150 to 249
                                // and y 260 to 299.
                                Rectangle spacialObj = new Rectangle(
                                    (int)(posInfo.Position.X - size.X / 2 + offset.X),
                                    (int)(posInfo.Position.Y - size.Y + offset.Y),
                                    (int)size.X,
                                    (int)size.Y);

                                if (spacialObj.Contains((int)msg.Position.X, (int)msg.Position.Y))
                                    triggered = true;
                            }
                        }
                    }
                }
            }
        }

        public override void Register()
        {
            // Both groups are needed: INPUT brings cursor messages, TRIGGERS the events that mute
            // the region.
            GameController.RegisterComponent(this, MESSAGE_GROUP.INPUT);
            GameController.RegisterComponent(this, MESSAGE_GROUP.TRIGGERS);
            base.Register();
        }

        public override void UnRegister()
        {
            GameController.UnRegister(this);
            base.UnRegister();
        }

        public override void Update(GameTime time)
        {
            // Only counted while muting is enabled; otherwise the time never matters.
            if (this.DisableOnEvent)
                this.elapsed += time.ElapsedGameTime.Milliseconds;

            Rectangle spacialObj = new Rectangle(
                (int)(posInfo.Position.X - size.X / 2 + offset.X),
                (int)(posInfo.Position.Y - size.Y + offset.Y),
                (int)size.X,
                (int)size.Y);

            if (spacialObj.Contains((int)InputEngine.CursorPosition.X,
                (int)InputEngine.CursorPosition.Y))
            {
                if ((this.elapsed > this.Duration || !this.DisableOnEvent) &&
                    ( (this.AcceptAlternate && InputEngine.AlternateCursorInput) ||
                    (!this.AcceptAlternate && !InputEngine.AlternateCursorInput) ))
                {
                    // Posted on every frame the cursor hovers an enabled region, not only on
                    // entry.
                    MsgCursorSwitch msgcs = new MsgCursorSwitch(true);
                    GameController.AddMessage(msgcs);
                    inside = true;
                }
            }
            else
            {
                if (inside)
                {
                    MsgCursorSwitch msgcs = new MsgCursorSwitch(false);
                    GameController.AddMessage(msgcs);
                    inside = false;
                }
            }
        }

        public override Vector3 GetPosition()
        {
            return posInfo.Position;
        }
    }

    public class InButtonPressNextScreen : InButtonPress
    {
        GameScreen screen;
        string audioSound;

        public InButtonPressNextScreen(PositionInformationComponent pos,
            Vector2 size, Vector2 offset,
            GameScreen screen, string sound)
            : base(pos, size, offset)
        {
            this.screen = screen;
            this.audioSound = sound;
        }

        public override void ProcessMessage(IMessage message)
        {
            base.ProcessMessage(message);
            // Clearing the flag after acting means one press changes the screen once.
            if (this.triggered)
            {
                AudioManager.PlaySound(this.audioSound);
                ScreenManager.nextScreen = this.screen;
                this.triggered = false;
            }
        }
    }
}
