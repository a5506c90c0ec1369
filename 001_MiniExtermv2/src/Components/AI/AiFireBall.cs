/*
 * Turns a projectile into a one-shot explosion and leaves a particle trail while it flies. It
 * listens for physics collision messages, and when its own physics body touches anything other
 * than its launcher or another projectile, it marks the owning entity for disposal and posts one
 * explosion message at its center. The screen manager's update loop later unloads and removes
 * entities whose Dispose flag is set. Between collisions, Update spawns a trail particle at the
 * body's center about every 32 milliseconds of game time.
 */
using System;

using Microsoft.Xna.Framework;

using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.GameController.Messages;
using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Components.AI
{
    public class AiFireBall : IAiComponent
    {
        /// <summary>
        /// Milliseconds between trail emissions; a spawn happens only once the accumulated time is
        /// strictly greater than this.
        /// </summary>
        const int delay = 32;
        int elapsed;

        IPhysicsComponent phys;
        /// <summary>
        /// The body that launched the fireball; collisions with it are ignored so the shot does not
        /// burst on its owner.
        /// </summary>
        IPhysicsComponent sender;
        Entity entity;

        /// <summary>
        /// Latches after the first qualifying collision so later collision messages in the same or
        /// later frames cannot post a second explosion.
        /// </summary>
        bool exploded;

        public AiFireBall(IPhysicsComponent phys, IPhysicsComponent sender, Entity entity)
        {
            this.phys = phys;
            this.sender = sender;
            this.entity = entity;

            exploded = false;
            elapsed = 0;

            IsPositionIndependant = true;
        }

        public override Vector3 GetPosition()
        {
            return phys.GetCenter();
        }

        public override void Register()
        {
            base.Register();

            GameController.RegisterComponent(this, MESSAGE_GROUP.PHYSICS);
        }

        public override void UnRegister()
        {
            base.UnRegister();

            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            // A collision pair can list this body as either First or Second, so both branches
            // below run the same test against the other body.
            if (message.Group == MESSAGE_GROUP.PHYSICS && message.Type == MESSAGE_TYPE.COLLISION_EVENT && !exploded)
            {
                MsgCollision msg = message as MsgCollision;

                if(msg.First == phys)
                {
                    if (msg.Second != sender && msg.Second.ObjType != PXObjectType.Projectile)
                    {
                        // Flagging Dispose defers removal; ScreenManager.Update unloads and
                        // removes the entity on its next pass.
                        entity.Dispose = true;
                        MsgFireBallExplosion hit = new MsgFireBallExplosion(phys.GetCenter());
                        GameController.AddMessage(hit);

                        exploded = true;
                    }
                }
                else if(msg.Second == phys)
                {
                    if (msg.First != sender && msg.First.ObjType != PXObjectType.Projectile)
                    {
                        entity.Dispose = true;
                        MsgFireBallExplosion hit = new MsgFireBallExplosion(phys.GetCenter());
                        GameController.AddMessage(hit);

                        exploded = true;
                    }
                }
            }
        }

        public override void Update(GameTime time)
        {
            // Only the Milliseconds component of the frame's elapsed time is added, so each frame
            // contributes its sub-second part.
            elapsed += time.ElapsedGameTime.Milliseconds;

            if (elapsed > delay)
            {
                // Resetting to zero drops any overshoot, so with 20 ms frames a spawn happens at
                // 40 ms, then 40 ms later, not every 32 ms exactly.
                elapsed = 0;
                ParticleEmitterFactory.FireBallTrail(phys.GetCenter());
            }
        }
    }
}
