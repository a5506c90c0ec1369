/*
 * Moves an entity in a straight line from a start point to an end point over a set time, but only
 * after a trigger event with a matching ID arrives. Register subscribes the component to the
 * TRIGGERS message group, and ProcessMessage sets the triggered flag when that event arrives. From
 * then on, each Update advances an elapsed clock and interpolates posInfo.Position. A run can stop
 * at the end point, restart from the start, or bounce back and forth, and a finished run can mark
 * its entity for disposal.
 */
using System;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Components.AI
{
    public class EventLinearMovement : IAiComponent
    {
        PositionInformationComponent posInfo;
        /// <summary>
        /// Delay in milliseconds before movement begins. Whenever a repeating run restarts, it is
        /// overwritten with the current elapsed value, so the delay only applies to the first run.
        /// </summary>
        double startTime;
        double duration;
        Vector3 start;
        Vector3 end;
        bool finished;
        bool oscillate;
        bool dispose;
        Entity entity;
        /// <summary>
        /// Millisecond clock that only advances after the trigger, so startTime is measured from
        /// the moment the matching event arrived unless the Elapsed setter has moved it.
        /// </summary>
        double elapsed;
        bool repeat;
        bool triggered;
        int eventId;

        public EventLinearMovement(Entity e, int eventId, PositionInformationComponent c, Vector3 start, Vector3 end, double startTime, double milliseconds, bool oscillate = false, bool dispose = false)
        {
            posInfo = c;
            duration = milliseconds;
            this.start = start;
            this.end = end;
            finished = false;
            this.oscillate = oscillate;
            this.startTime = startTime;
            this.dispose = dispose;
            entity = e;
            repeat = false;

            triggered = false;
            this.eventId = eventId;
        }
        /// <summary>
        /// Same as the first constructor except that repeat can be enabled; finished keeps its
        /// default of false.
        /// </summary>
        public EventLinearMovement(Entity e, int eventId, PositionInformationComponent c, Vector3 start, Vector3 end, double startTime, double duration, bool oscillate, bool dispose, bool repeat)
        {
            entity = e;
            posInfo = c;
            this.start = start;
            this.end = end;
            this.startTime = startTime;
            this.duration = duration;
            this.oscillate = oscillate;
            this.dispose = dispose;
            this.repeat = repeat;
            this.triggered = false;
            this.eventId = eventId;
        }

        public override Microsoft.Xna.Framework.Vector3 GetPosition()
        {
            return posInfo.Position;
        }
        public double Elapsed
        {
            get { return elapsed; }
            set { elapsed = value; }
        }
        public override void Update(GameTime time)
        {
            if (triggered)
            {
                if (!finished)
                {
                    elapsed += time.ElapsedGameTime.Milliseconds;
                    // Progress as a fraction of duration: with startTime 500, duration 1000 and
                    // elapsed 1000, t is 0.5 and the position lands halfway between start and end.
                    double t = (elapsed - startTime) / duration;
                    // Until the delay has passed, the position is left untouched.
                    if (t < 0)
                    {
                        t = 0;
                        return;
                    }
                    else if (t > 1)
                    {
                        if (repeat)
                        {
                            if (oscillate)
                            {
                                // With repeat and oscillate, a t in (1, 2] is mirrored to 2 - t so
                                // the object travels back toward start (t = 1.25 becomes 0.75);
                                // past 2 the cycle restarts from start.
                                if (t > 2)
                                {
                                    startTime = elapsed;
                                    t = 0;
                                }
                                else
                                {
                                    t = 2 - t;
                                }
                            }
                            else
                            {
                                // Repeat without oscillate snaps back to start and begins the next
                                // run.
                                startTime = elapsed;
                                t = 0;
                            }
                        }
                        else
                        {
                            // Without repeat the object stops exactly at end, even when oscillate
                            // is set.
                            finished = true;
                            t = 1;
                        }
                    }

                    posInfo.Position = (float)(1 - t) * start + (float)t * end;
                }
                else
                {
                    // Once finished, every later update sets the entity's Dispose flag if dispose
                    // was requested.
                    if (dispose)
                    {
                        entity.Dispose = true;
                    }
                }
            }
        }
        public override void Register()
        {
            base.Register();
            // Joining the TRIGGERS group is what lets ProcessMessage receive TRIGGER_EVENT
            // messages.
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
                TriggerEventMessage etm = (TriggerEventMessage)message;
                // Events with other IDs are ignored, and a repeated matching event changes nothing
                // because triggered is never reset.
                if (etm.ID == this.eventId)
                {
                    this.triggered = true;
                }
            }
        }
    }
}
