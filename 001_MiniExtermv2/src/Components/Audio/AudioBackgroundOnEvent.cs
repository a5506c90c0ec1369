/*
 * Plays a cue some time after a trigger event. A TRIGGER_EVENT with the matching ID sets
 * triggered, and from then on each Update adds to elapsed. The cue starts once elapsed reaches
 * delay. If a positive duration was given, the cue stops once elapsed passes delay plus duration.
 * With the default duration of -1 this class never stops the cue.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Triggers;

namespace MiniExterm_v2.Components.Audio
{
    public class AudioBackgroundOnEvent : IAudioComponent
    {
        private int delay;
        private int elapsed;
        private bool started;
        private int duration;
        private int eventId;
        private bool triggered;

        public AudioBackgroundOnEvent(int eventId, PositionInformationComponent posinfo, Cue sfx)
            : base(posinfo, sfx)
        {
            elapsed = 0;
            delay = 0;
            started = false;
            // -1 means no time limit; any value of 0 or less behaves the same through the duration
            // > 0 test.
            duration = -1;
            this.eventId = eventId;
            triggered = false;
        }

        public AudioBackgroundOnEvent(int eventId, PositionInformationComponent posinfo, Cue sfx, int delay)
            : base(posinfo, sfx)
        {
            elapsed = 0;
            this.delay = delay;
            started = false;
            duration = -1;
            this.eventId = eventId;
            triggered = false;
        }

        public AudioBackgroundOnEvent(int eventId, PositionInformationComponent posinfo, Cue sfx, int delay, int duration)
            : base(posinfo, sfx)
        {
            elapsed = 0;
            this.delay = delay;
            started = false;
            this.duration = duration;
            this.eventId = eventId;
            triggered = false;
        }

        public override void Update(GameTime time)
        {
            if (triggered)
            {
                // The clock only runs after the trigger, so delay is counted from the event.
                this.elapsed += time.ElapsedGameTime.Milliseconds;

                if (elapsed >= delay)
                {
                    // With delay 2000 and duration 5000, the cue starts at elapsed 2000 and stops
                    // on the first frame past 7000.
                    if (duration > 0 && elapsed > duration + delay)
                    {
                        if (SoundEffect != null)
                        {
                            Stop();
                            Active = false;
                            // Clearing triggered halts the clock; elapsed and started keep their
                            // values.
                            triggered = false;
                        }
                    }
                    else if (SoundEffect != null && !started)
                    {
                        started = true;
                        Active = true;
                        Play();
                    }
                }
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
                TriggerEventMessage m = message as TriggerEventMessage;
                if (m.ID == eventId)
                    triggered = true;
            }
        }
    }
}
