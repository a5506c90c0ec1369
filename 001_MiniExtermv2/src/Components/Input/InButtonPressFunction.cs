/*
 * Runs a stored callback with a stored argument list when the inherited button press logic reports
 * a press, optionally playing a sound first. ProcessMessage lets the base class handle the
 * message, then acts on its triggered flag.
 */
using System;
using System.Collections.Generic;
using MiniExterm_v2.Subsystems.GameController;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Audio;

namespace MiniExterm_v2.Components.Input
{
    public class InButtonPressFunction : InButtonPress
    {
        public delegate void OnPress(IList<Object> param);

        /// <summary>
        /// Null from the first constructor; a null or empty name plays nothing.
        /// </summary>
        private String sound;

        private OnPress         func;
        private IList<Object>   param;

        public InButtonPressFunction(PositionInformationComponent pos,
                                       Vector2 size, Vector2 offset,
                                       OnPress press, IList<Object> param)
            : base(pos, size, offset)
        {
            func     = press;
            sound    = null;
            this.param = param;
        }

        public InButtonPressFunction(PositionInformationComponent pos,
                                      Vector2 size, Vector2 offset,
                                      OnPress    press,
                                      IList<Object> param, String sound)
            : base(pos, size, offset)
        {
            func     = press;
            this.sound = sound;
            this.param = param;
        }

        public override void ProcessMessage(IMessage message)
        {
            base.ProcessMessage(message);

            if(triggered)
            {
                // Plays sound if one was set
                if(!String.IsNullOrEmpty(sound))
                {
                    AudioManager.PlaySound(sound);
                }

                func.Invoke(param);
                // Clearing the flag after the call makes each press run the callback once rather
                // than on every later message.
                triggered = false;
            }
        }
    }
}
