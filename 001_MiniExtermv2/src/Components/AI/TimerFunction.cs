/*
 * Calls a stored delegate with its stored parameter list once, after more than delay milliseconds
 * of game time have accumulated. When ResetOnInput is set before Register, any raw input with a
 * positive state restarts the count.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.AI {
    public class TimerFunction : IAiComponent {
        public bool ResetOnInput { get; set; }

        public delegate void OnPress(IList<Object> param);
        private OnPress func;
        private IList<Object> param;
        private int delay;
        private int elapsed;
        private bool fired;

        public TimerFunction(int delay, OnPress func, IList<Object> param) {
            this.delay = delay;
            this.func = func;
            this.param = param;
            fired = false;
            ResetOnInput = false;
        }

        public override void Update(GameTime time) {
            elapsed += time.ElapsedGameTime.Milliseconds;
            // Fires on the first frame where elapsed strictly exceeds delay: with delay 1000 and
            // 16 ms frames, that is frame 63 at 1008 ms. fired is never cleared, so later input
            // cannot re-arm it.
            if (!fired && elapsed > delay) {
                func(param);
                // For now, will fire once and become dead
                fired = true; 
            }
        }
        
        public override void Register() {
            base.Register();
            // ResetOnInput is read only here, so setting it after Register has no effect.
            if (ResetOnInput) {
                GameController.RegisterComponent(this, MESSAGE_GROUP.INPUT);
            }
        }

        public override void UnRegister() {
            base.UnRegister();
            // Leaves the input group whether or not it was ever joined.
            GameController.UnRegister(this);
        }

        public override Vector3 GetPosition() {
            return GraphicsEngine.camera.Position;
        }

        public override void ProcessMessage(IMessage message) {
            if (message.Type == MESSAGE_TYPE.INPUT_RAW) { // We get the message we want
                var raw_message = message as InputEngine.RawInputMessage;
                for (int i = 0; i < raw_message.states.Length; i++) {
                    if (raw_message.states[i] > 0) {
                        elapsed = 0;
                        return;
                    }
                }
            }
        }
    }
}
