/*
 * Swaps a wall from its cracked look to its broken look and removes its collision once a bomb
 * explosion reaches it. Register subscribes it to the event group, and ProcessMessage makes the
 * one-time switch: it hides the cracked graphic, shows the broken one, emits wall debris at the
 * old physics centre and drops the physics component from the entity.
 */
using System;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.NPC;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.AI
{
    /// <summary>
    /// Makes the entity explode when given an EXPLOSION message
    /// </summary>
    public class AiCrackedWall : IComponent
    {
        private Entity entity;
        private IPhysicsComponent phys;
        private IGraphicsComponent cracked;
        private IGraphicsComponent broken;

        /// <summary>
        /// Set once the wall breaks. It guards ProcessMessage so that phys, which is nulled at that
        /// point, is never read again.
        /// </summary>
        private bool opened;

        public AiCrackedWall(Entity entity, IPhysicsComponent phys,
            IGraphicsComponent cracked, IGraphicsComponent broken)
        {
            this.entity = entity;
            this.phys = phys;
            this.cracked = cracked;
            this.broken = broken;
            opened = false;
        }

        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.EVENTS);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            if (!opened
                && message.Group == MESSAGE_GROUP.EVENTS
                && message.Type == MESSAGE_TYPE.EXPLOSION)
            {
                MsgExplosion msg = message as MsgExplosion;
                if (msg.Explosion == MsgExplosion.ExplosionType.BOMB)
                {
                    // The range test is inclusive, so a bomb whose distance exactly equals its
                    // radius still breaks the wall.
                    if ((phys.GetCenter() - msg.Position).Length() <= msg.Radius)
                    {
                        broken.Alpha = 1.0f;
                        cracked.Alpha = 0.0f;
                        ParticleEmitterFactory.WallExplosion(phys.GetCenter());
                        entity.RemoveComponent(phys);
                        phys = null;
                        opened = true;
                    }
                }
            }
        }
    }
}
