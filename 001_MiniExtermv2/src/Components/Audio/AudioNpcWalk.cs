/*
 * Ties an NPC's walking sound to its behaviour state. The cue starts playing on construction, with
 * a default cue name or a supplied one, and each Update then resumes it while the NPC is
 * attacking, chasing or moving and pauses it in any other state. The pause checks mean Pause or
 * Resume is only called on an actual state change.
 */
using Microsoft.Xna.Framework.Audio;

using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.GameController;

using MiniExterm_v2.Components.NPC;

namespace MiniExterm_v2.Components.Audio
{
    public class AudioNpcWalk : IAudioComponent
    {
        private NpcState state;
        private PositionInformationComponent posInfo;

        public AudioNpcWalk(PositionInformationComponent posInfo, NpcState state) :
            base(posInfo, AudioManager.GetCue("BugWalking"))
        {
            this.posInfo = posInfo;
            this.state = state;

            // Playback starts immediately; the first Update pauses it if the NPC is not in a
            // moving state.
            Play();
        }

        public AudioNpcWalk(PositionInformationComponent posInfo, NpcState state, string sfx) :
            base(posInfo, AudioManager.GetCue(sfx))
        {
            this.posInfo = posInfo;
            this.state = state;

            Play();
        }

        public override void Update(Microsoft.Xna.Framework.GameTime time)
        {
            if (state.state == Action.ATTACKING || state.state == Action.CHASING || state.state == Action.MOVING)
            {
                // Resume is called only from the paused state, so a cue already playing is left
                // alone each frame.
                if (SoundEffect.IsPaused)
                {
                    Resume();
                }
            }
            else
            {
                if (!SoundEffect.IsPaused)
                {
                    Pause();
                }
            }
        }

        public override void ProcessMessage(IMessage message) { }
    }
}
