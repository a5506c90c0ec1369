/*
 * Starts a sound cue after an optional delay and can stop it after an optional duration. All three
 * constructors zero the timer; duration -1 means the cue is never stopped by this component. Each
 * Update adds frame time, starts the cue once when the delay is reached, and stops it once elapsed
 * passes delay plus duration. Example: delay 1000 and duration 3000 start playback at 1000 ms and
 * stop it after 4000 ms.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;

using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Audio
{
    public class AudioBackground : IAudioComponent
    {
        int delay;
        int elapsed;
        bool started;
        /// <summary>
        /// A value of zero or below disables the stop check, so the cue plays until something else
        /// stops it.
        /// </summary>
        int duration;

        public AudioBackground(PositionInformationComponent posinfo, Cue sfx) :
            base(posinfo, sfx)
        {
            elapsed = 0;
            delay = 0;
            started = false;
            duration = -1;
        }

        public AudioBackground(PositionInformationComponent posinfo, Cue sfx, int delay) :
            base (posinfo, sfx)
        {
            elapsed = 0;
            this.delay = delay;
            started = false;
            duration = -1;
        }

        public AudioBackground(PositionInformationComponent posinfo, Cue sfx, int delay, int duration) :
            base(posinfo, sfx)
        {
            elapsed = 0;
            this.delay = delay;
            started = false;
            this.duration = duration;
        }

        public override void Update(GameTime time)
        {
            elapsed += time.ElapsedGameTime.Milliseconds;

            if (elapsed >= delay)
            {
                // The started flag stays true after stopping, so the else branch cannot restart
                // the cue once it has ended.
                if (duration > 0 && elapsed > duration + delay)
                {
                    if (SoundEffect != null)
                    {
                        Stop();
                        Active = false;
                    }
                }
                else
                {
                    // started makes Play run only once even though this branch is reached every
                    // frame until the stop window.
                    if (SoundEffect != null && !started)
                    {
                        started = true;
                        Active = true;
                        Play();
                    }
                }
            }
        }

        public override void ProcessMessage(IMessage message) { }
    }
}
