/*
 * Runs a particle-spawning callback once per matching trigger event, optionally after a delay.
 * After Register subscribes it to the trigger message group, ProcessMessage arms it on a
 * TriggerEventMessage whose ID equals eventId, and Update counts milliseconds while armed, invokes
 * the callback once the delay is passed, then disarms and resets so a later event can fire it
 * again. Several events arriving before it fires collapse into a single call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Triggers
{
    public class ParticlesOnEvent : IAiComponent
    {
        public delegate void ParticleFunction();
        public delegate void ParticleFunctionWithPosition(PositionInformationComponent position);
        /// <summary>
        /// Only one of func and func2 is set, depending on the constructor; Update calls func when
        /// present, otherwise func2 with posInfo.
        /// </summary>
        private ParticleFunction func;
        private ParticleFunctionWithPosition func2;
        private PositionInformationComponent posInfo;
        private int eventId;
        private int elapsed;
        private int startDelay;
        private bool triggered;

        public ParticlesOnEvent(int eventid, ParticleFunction func)
            : base(true)
        {
            this.func = func;
            eventId = eventid;
            this.elapsed = 0;
            this.startDelay = 0;
            this.triggered = false;
        }

        public ParticlesOnEvent(int eventid, ParticleFunctionWithPosition func, PositionInformationComponent posInfo)
            : base(true)
        {
            this.func2 = func;
            this.posInfo = posInfo;
            eventId = eventid;
            this.elapsed = 0;
            this.startDelay = 0;
            this.triggered = false;
        }

        public ParticlesOnEvent(int eventid, ParticleFunction func, int startDelay)
            : base(true)
        {
            this.func = func;
            eventId = eventid;
            this.elapsed = 0;
            this.startDelay = startDelay;
            this.triggered = false;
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
                TriggerEventMessage mess = (TriggerEventMessage)message;
                if (mess.ID == eventId)
                {
                    triggered = true;
                }
            }
        }

        public override void Update(GameTime time)
        {
            if (triggered)
            {
                this.elapsed += time.ElapsedGameTime.Milliseconds;
                // Strict comparison: with startDelay 0 the callback runs on the first armed Update
                // with at least 1 ms elapsed; with 300 it runs once the total exceeds 300 ms, e.g.
                // after the 19th frame of 16 ms (304 ms).
                if (elapsed > startDelay)
                {
                    if (func != null)
                    {
                        func();
                    }
                    else
                    {
                        func2(posInfo);
                    }
                    triggered = false;
                    elapsed = 0;
                }
            }
        }
        /// <summary>
        /// Reports the camera position, so the component always counts as being where the camera
        /// is.
        /// </summary>
        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }
    }
}
