/*
 * Grows or shrinks the visible source rectangle of a graphic from one size to another once a
 * matching trigger event arrives, giving a wipe-style reveal. Register subscribes it to the
 * trigger message group, ProcessMessage arms it when the event id matches, and each later Update
 * advances a clock and rewrites the width and height of graphic.Source, leaving its X and Y alone.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.Graphics
{
    public class GxLinearRevealGraphicOnEvent : IAiComponent
    {
        private IGraphicsComponent graphic;
        private Vector2 start;
        private Vector2 end;
        private Vector2 delta;

        /// <summary>
        /// Both in milliseconds; startTime is a delay counted from the trigger, because elapsed
        /// only starts growing once triggered is set.
        /// </summary>
        private double startTime, duration;
        private double elapsed;

        private bool finished;

        private bool triggered = false;

        private int triggerId;
        public GxLinearRevealGraphicOnEvent(int id, IGraphicsComponent c, Vector2 start, Vector2 end, double startTime, double duration)
        {
            this.startTime = startTime;
            this.duration = duration;
            this.graphic = c;
            this.start = start;
            this.end = end;
            this.delta = end - start;

            // With no delay the graphic starts at the start size right away; otherwise its source
            // stays as it is until the first Update after the trigger.
            if (startTime == 0)
            {
                graphic.Source = new Rectangle(graphic.Source.X, graphic.Source.Y, (int)start.X, (int)start.Y);
            }

            this.elapsed = 0;
            this.finished = false;
            this.triggered = false;
            this.triggerId = id;
        }

        public override Vector3 GetPosition()
        {
            return graphic.Position;
        }

        public override void Update(GameTime time)
        {
            if (triggered && !finished)
            {
                elapsed += time.ElapsedGameTime.TotalMilliseconds;

                // Fraction of the reveal done, clamped to 0..1; e.g. startTime 500, duration 1000
                // and 1000 ms elapsed give 0.5, so a start of (0,64) and an end of (256,64) yield
                // a 128x64 source.
                double per = (elapsed - startTime) / duration;

                if (per < 0)
                {
                    per = 0;
                }
                if (per > 1)
                {
                    finished = true;
                    per = 1;
                }

                Vector2 tmp = (float)(1 - per) * start + (float)per * end;
                graphic.Source = new Rectangle(graphic.Source.X, graphic.Source.Y, (int)tmp.X, (int)tmp.Y);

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
            if (message.Type == MESSAGE_TYPE.TRIGGER_EVENT)
            {
                TriggerEventMessage mess = (TriggerEventMessage)message;
                // Later triggers change nothing, since triggered stays true and elapsed is never
                // reset, so the reveal plays once.
                if (mess.ID == triggerId)
                {
                    triggered = true;
                }
            }
        }
    }
}
