/*
 * Abstract base for audio components. It pairs a cue with position information and an Active flag,
 * registers with the audio manager, and wraps play, pause, resume and stop around the cue.
 * Subclasses must supply Update.
 */
using MiniExterm_v2.Subsystems.GameController;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using MiniExterm_v2.Subsystems.Audio;

namespace MiniExterm_v2.Components.Audio
{
    public abstract class IAudioComponent : IComponent
    {
        public PositionInformationComponent PosInfo { get; set; }
        public SoundEffect effect;
        public Cue SoundEffect { get; set; }
        public bool Active { get; set; }

        protected IAudioComponent(PositionInformationComponent posinfo, Cue sfx)
            : base()
        {
            PosInfo = posinfo;
            SoundEffect = sfx;
        }

        public override void Register()
        {
            base.Register();
            AudioManager.RegisterComponent(this);
        }

        public override void UnRegister()
        {
            base.UnRegister();

            // A playing cue is stopped immediately before the component leaves the audio manager,
            // so the sound does not outlive the component.
            if (SoundEffect != null && SoundEffect.IsPlaying)
            {
                SoundEffect.Stop(AudioStopOptions.Immediate);
            }

            AudioManager.UnregisterComponent(this);
        }

        /// <summary>
        /// Play does nothing when there is no cue or the cue is already playing, so calling it
        /// repeatedly will not restart the sound.
        /// </summary>
        public virtual void Play()
        {
            if (SoundEffect != null && !SoundEffect.IsPlaying)
            {
                SoundEffect.Play();
            }
        }

        /// <summary>
        /// Pause, Resume and Stop read SoundEffect with no null check, so they require a cue to be
        /// set.
        /// </summary>
        public virtual void Pause()
        {
            if (SoundEffect.IsPlaying)
                SoundEffect.Pause();
        }

        public virtual void Resume()
        {
            if (SoundEffect.IsPaused)
                SoundEffect.Resume();
        }

        public virtual void Stop()
        {
            SoundEffect.Stop(AudioStopOptions.Immediate);
        }

        public abstract void Update(GameTime time);
    }
}
