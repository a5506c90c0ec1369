/*
 * Plays a background cue and stops it when a chosen message arrives. Register adds the component
 * to the audio manager through the base class and to the game controller for one message group.
 * Update starts the cue on the first frame that a cue is present. ProcessMessage stops it once a
 * message of that group with one of the listed types comes in. The started flag prevents a second
 * Play, and Active prevents a second Stop.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Components.Player;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.GameController.Messages;
using System;
using System.Linq;

namespace MiniExterm_v2.Components.Audio
{
    public class AudioBackgroundTerminateOnEvent : IAudioComponent
    {
        private bool started;
        private MESSAGE_GROUP group;
        private MESSAGE_TYPE[] types;


        public AudioBackgroundTerminateOnEvent(PositionInformationComponent posinfo,
            Cue sfx, MESSAGE_GROUP group, MESSAGE_TYPE[] types)
			: base(posinfo, sfx)
        {
            started = false;
            this.group = group;
            this.types = types;
        }


        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, group);
        }


        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void Update(GameTime time)
        {
            // If SoundEffect is still null, started stays false and the start is retried on every
            // update until a cue is set.
            if (!started)
            {
                if (SoundEffect != null)
                {
                    started = true;
                    Play();
                    Active = true;
                }
            }
        }


        public override void ProcessMessage(IMessage message)
        {
            // types.Contains is a linear search over the array, and it throws if the array is
            // null. A matching message that arrives before the cue has started does nothing,
            // because Active is still false.
            if(message.Group == group
                && types.Contains(message.Type))
            {
                if (SoundEffect != null && Active)
                {
                    Stop();
                    Active = false;
                }
            }
        }
    }
}
