/*
 * Plays the footstep cue continuously but pauses it whenever the player isn't moving. It resumes
 * the cue only while the player is MOVING with no action, or while CARRYING or PUSHING, and only
 * when the AI engine isn't paused. Without a cue, the constructor and Update skip all sound calls.
 */
using Microsoft.Xna.Framework.Audio;

using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.GameController;

using MiniExterm_v2.Components.Player;

namespace MiniExterm_v2.Components.Audio
{
    /// <summary>
    /// The player's footsteps: heard while the player walks, carries or pushes, paused otherwise.
    /// Silent when there is no audio device (no cue).
    /// </summary>
    public class AudioPlayerWalk : IAudioComponent
    {
        private PlayerState state;
        private PositionInformationComponent posInfo;

        public AudioPlayerWalk(PositionInformationComponent posInfo, PlayerState state) :
            base(posInfo, AudioManager.GetCue("SelreliaWalking"))
        {
            this.posInfo = posInfo;
            this.state = state;

            // Starting the cue and pausing it at once leaves it ready, so Update only ever needs
            // Resume and Pause.
            if (SoundEffect != null)
            {
                Play();
                Pause();
            }
        }

        public override void Update(Microsoft.Xna.Framework.GameTime time)
        {
            if (SoundEffect == null)
                return;

            if (state.moveState == PlayerState.MoveState.MOVING && !AIEngine.Paused &&
                (state.action == PlayerState.Action.NONE ||
                 state.action == PlayerState.Action.CARRYING ||
                 state.action == PlayerState.Action.PUSHING))
            {
                // Checking IsPaused first means Resume and Pause are called only when the walking
                // state changes, not on every frame.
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
