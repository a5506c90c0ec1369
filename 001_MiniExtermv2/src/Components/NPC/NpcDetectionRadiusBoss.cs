/*
 * Trigger sphere that lets a boss notice nearby actors. It never blocks anything. When an actor of
 * one of the listed object types overlaps it, it switches the shared NPC state to CHASING and
 * records that actor's center as Target.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Subsystems.Physics;
#endregion

namespace MiniExterm_v2.Components.NPC
{
    public class NpcDetectionRadiusBoss : PxStaticSphere
    {
        List<PXObjectType> actors;
        NpcState state;
        NpcHealth health;

        bool stopOnLowHealth;

        public NpcDetectionRadiusBoss(PositionInformationComponent posInfo, NpcState state, NpcHealth health, BoundingSphere s,
            List<PXObjectType> actors, bool stopOnLowHealth) :
            base(posInfo, s)
        {
            this.health = health;
            carryable = false;
            objType = PXObjectType.TriggerVolume;
            moveable = false;
            pushable = false;
            this.actors = actors;
            this.state = state;
            collideable = false;
            this.stopOnLowHealth = stopOnLowHealth;
        }

        public override void Register()
        {
            base.Register();
        }
        public override void UnRegister()
        {
            base.UnRegister();
        }

        /// <summary>
        /// Returns false in every case, so its only effect is writing state and Target. The busy
        /// states SPECIAL, DAMAGED, DYING and DEAD are never overridden. With stopOnLowHealth set,
        /// health must exceed 4: at health 5 a chase starts, at health 4 it does not.
        /// </summary>
        public override bool CollidesWith(IPhysicsComponent c)
        {
            if (base.CollidesWith(c))
            {
                foreach (PXObjectType t in actors)
                {
                    if (c.ObjType == t && state.state != Action.SPECIAL &&
                        state.state != Action.DAMAGED && state.state != Action.DYING &&
                        state.state != Action.DEAD)
                    {
                        if (health.Health > 4 || !stopOnLowHealth)
                        {
                            state.state = Action.CHASING;
                            Target = c.GetCenter();
                        }
                    }
                }
            }
            return false;
        }
        public override void ResolveCollision(IPhysicsComponent iPhysicsComponent)
        {
        }

        public override void ProcessMessage(Subsystems.GameController.IMessage message)
        {
        }

        /// <summary>
        /// Holds the center of the actor from the latest call that started or renewed a chase, and
        /// stays the zero vector until then.
        /// </summary>
        public Vector3 Target
        {
            get;
            private set;
        }
    }
}
