using Microsoft.Xna.Framework.Audio;

using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.GameController;

using MiniExterm_v2.Components.NPC;

namespace MiniExterm_v2.Components.Audio
{
    /// <summary>
    /// The NPC's surprise sound, played each time it starts detecting the player.
    /// Silent when there is no audio device (no cue).
    /// </summary>
    public class AudioNpcDetect : IAudioComponent
    {
        private NpcState state;
        private PositionInformationComponent posInfo;
        private Action prevAction;

        public AudioNpcDetect(PositionInformationComponent posInfo, NpcState state) :
            base(posInfo, AudioManager.GetCue("BuggieSurprise"))
        {
            this.posInfo = posInfo;
            this.state = state;
            prevAction = state.state;
        }

        public override void Update(Microsoft.Xna.Framework.GameTime time)
        {
            if (state.state == Action.DETECTING && prevAction != Action.DETECTING)
            {
                if (SoundEffect != null)
                {
                    Play();
                }
            }

            prevAction = state.state;
        }

        public override void ProcessMessage(IMessage message) { }
    }
}
