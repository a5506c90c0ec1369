/*
 * Drives one NPC every frame. It alternates between walking and waiting for random lengths of
 * time, walks in one of four directions, and knocks itself back and pulses after taking damage. It
 * also starts death handling. Update reads and writes the shared NpcState, so when other code sets
 * DYING or DEAD, this class reacts on its next Update. Collision messages arrive through
 * ProcessMessage(message, damage), which subclasses call with their own damage value. That method
 * turns the NPC on a throttled timer, pushes it out of objects that are not moveable and queues
 * player damage.
 */
using System;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Components.Graphics;

namespace MiniExterm_v2.Components.NPC
{
    public class NpcAiBasic : Components.AI.IAiComponent
    {
        /// <summary>
        /// Knockback lasts for the first DamagedDuration / 12 ms, which is 1500 / 12 = 125 by
        /// integer division. The damaged state clears once more than 1500 ms have passed.
        /// </summary>
        private const int DamagedDuration = 1500; // time in ms it displays damage
        private PositionInformationComponent posInfo;
        private NpcState state;
        private IPhysicsComponent bounds;
        /// <summary>
        /// X is the minimum and Y the exclusive maximum, in ms, of the random walk and wait
        /// lengths. With (1000, 3000), a walk lasts 1000 to 2999 ms.
        /// </summary>
        private Vector2 walkTime, waitTime;
        private float stateElapsedTime, stateDuration;
        /// <summary>
        /// dirChangeDuration throttles turning: a new random direction is taken only when more than
        /// 500 ms have passed since the last change.
        /// </summary>
        private int elapsedSinceDirChange, dirChangeDuration;
        private Random rand;
        /// <summary>
        /// Holds the state from the previous Update. It is compared with the current state to
        /// detect a change, which restarts stateElapsedTime and triggers death setup.
        /// </summary>
        private Action prevAction;
        private Entity ent;
        private NpcAnimation anim;
        private NpcHealth health;
        private int damagedElapsed;
        /// <summary>
        /// Knockback direction, computed once per damage event and reused on every frame of the
        /// knockback window.
        /// </summary>
        private Vector3 fallbackDir;

        public NpcAiBasic(Entity ent, PositionInformationComponent pos, NpcState state, NpcAnimation anim, IPhysicsComponent b, NpcHealth health, Vector2 walkTime, Vector2 waitTime)
        {
            this.state = state;
            this.posInfo = pos;
            this.bounds = b;
            this.waitTime = waitTime;
            this.walkTime = walkTime;
            rand = new Random();
            elapsedSinceDirChange = 0;
            dirChangeDuration = 500;
            this.ent = ent;
            this.anim = anim;
            damagedElapsed = 0;
            this.health = health;
        }

        public override void Register()
        {
            base.Register();

            // Joining the PHYSICS group is what delivers collision messages here.
            GameController.RegisterComponent(this, MESSAGE_GROUP.PHYSICS);
        }

        public override void UnRegister()
        {
            base.UnRegister();

            GameController.UnRegister(this);
        }

        public override Vector3 GetPosition()
        {
            return posInfo.Position;
        }

        public override void Update(GameTime time)
        {
            // A DEAD NPC flags its entity for disposal and skips all other processing.
            if (state.state == Action.DEAD)
            {
                ent.Dispose = true;
                return;
            }
            if (state.state == Action.DYING)
            {
                // Runs on every DYING frame, so the dying NPC no longer collides.
                ent.RemoveComponent(bounds);
            }

            if (health.RecentlyDamaged) // damaged, display effect
            {
                // damagedElapsed is 0 only on the first damaged frame, so the pulse effect and the
                // knockback direction are set up once per hit.
                if (damagedElapsed == 0 && state.state != Action.DYING)
                {
                    GxPulsate pulse = new GxPulsate(anim, 100, 3000);
                    ent.AddComponent(pulse);
                    // Points away from the damage origin along its dominant axis. For an origin 10
                    // units to the right, the difference is (10,0); Y is zeroed, normalizing gives
                    // (1,0) and negating gives (-1,0). When the two axes tie, X is zeroed.
                    fallbackDir= (health.damageOrigin - posInfo.Position);
                    fallbackDir.Z = 0;
                    if (Math.Abs(fallbackDir.X) > Math.Abs(fallbackDir.Y))
                    {
                        fallbackDir.Y = 0;
                    }
                    else
                    {
                        fallbackDir.X = 0;
                    }
                    fallbackDir.Normalize();
                    fallbackDir *= -1;
                }
                damagedElapsed += time.ElapsedGameTime.Milliseconds;

                if (damagedElapsed < (DamagedDuration / 12))
                {
                    // Moves 8 units per frame without scaling by elapsed time, so the total
                    // knockback depends on how many frames fall inside the 125 ms window.
                    posInfo.Position += fallbackDir * 8;
                }
                
                if (damagedElapsed > DamagedDuration)
                {
                    damagedElapsed = 0;
                    health.RecentlyDamaged = false;
                }
            }

            #region AI
            // The death setup runs once, on the first frame in DYING, because this branch fires
            // only when the state differs from the previous frame's.
            if (state.state != prevAction)
            {
                stateElapsedTime = 0;
                if (state.state == Action.DYING)
                {
                    NpcFactory.NPCDeath(ent, posInfo, anim);
                }
            }

            stateElapsedTime += time.ElapsedGameTime.Milliseconds;
            elapsedSinceDirChange += time.ElapsedGameTime.Milliseconds;
            
            // stateDuration starts at 0, so the first frame with elapsed time flips IDLE to MOVING
            // (or MOVING to IDLE) and draws a real duration. Other states are not switched here,
            // but they still draw a wait duration.
            if (stateElapsedTime > stateDuration)
            {
                if (state.state == Action.MOVING)
                {
                    state.state = Action.IDLE;
                }
                else if (state.state == Action.IDLE)
                {
                    state.state = Action.MOVING;
                }

                stateElapsedTime = 0;

                if (state.state == Action.MOVING)
                {
                    stateDuration = rand.Next((int)walkTime.X, (int)walkTime.Y);
                    if (elapsedSinceDirChange > dirChangeDuration)
                    {
                        elapsedSinceDirChange = 0;
                        // rand.Next(4) yields 0 to 3, which casts to the first four Direction
                        // values.
                        state.direction = (Direction)rand.Next(4);
                    }
                }
                else
                {
                    stateDuration = rand.Next((int)waitTime.X, (int)waitTime.Y);
                }
            }

            if (state.state == Action.MOVING)
            {
                Vector3 displacement = new Vector3();

                switch (state.direction)
                {
                    case Direction.DOWN:
                        displacement.Y = 1;
                        break;
                    case Direction.LEFT:
                        displacement.X = -1;
                        break;
                    case Direction.RIGHT:
                        displacement.X = 1;
                        break;
                    case Direction.UP:
                        displacement.Y = -1;
                        break;
                }

                // speedModifier is in units per second. With 60 and a 16 ms frame, the step is 60
                // × 16 / 1000 = 0.96 units.
                displacement *= state.speedModifier * (float)time.ElapsedGameTime.Milliseconds / 1000;
                posInfo.Position += displacement;
            }
            #endregion
            prevAction = state.state;
        }

        public override void ProcessMessage(IMessage message)
        {
        }

        public void ProcessMessage(IMessage message, int damage)
        {
            if (message.Group == MESSAGE_GROUP.PHYSICS && message.Type == MESSAGE_TYPE.COLLISION_EVENT)
            {
                // Collisions are ignored while the AI engine is paused, so the NPC neither turns
                // nor deals damage.
                if (Subsystems.AI.AIEngine.Paused) return;

                MsgCollision collisionMessage = message as MsgCollision;
                if (collisionMessage.First == bounds || collisionMessage.Second == bounds)
                {
                    // Any collision involving this NPC's bounds can turn it, including one with
                    // another NPC or one that happens while it is dying.
                    if (elapsedSinceDirChange > dirChangeDuration)
                    {
                        elapsedSinceDirChange = 0;
                        state.direction = (Direction)rand.Next(4);
                    }

                    // The other component is Second when this NPC is First, and First otherwise.
                    // Both branches skip other NPCs and this NPC's own DYING or DEAD states.
                    if (collisionMessage.First == bounds)
                    {
                        if (state.state != Action.DYING && state.state != Action.DEAD && collisionMessage.Second.ObjType != PXObjectType.SmallNpc && collisionMessage.Second.ObjType != PXObjectType.BigNpc)
                        {
                            if (!collisionMessage.Second.IsMoveable)
                            {
                                bounds.ResolveCollision(collisionMessage.Second);
                            }
                            if (collisionMessage.Second.ObjType == PXObjectType.Player)
                            {
                                MsgPlayerDamage msg = new MsgPlayerDamage(damage);
                                GameController.AddMessage(msg);
                                return;
                            }
                        }

                    }
                    else
                    {
                        if (state.state != Action.DYING && state.state != Action.DEAD && collisionMessage.First.ObjType != PXObjectType.SmallNpc && collisionMessage.First.ObjType != PXObjectType.BigNpc)
                        {
                            if (!collisionMessage.First.IsMoveable)
                            {
                                bounds.ResolveCollision(collisionMessage.First);
                            }
                            if (collisionMessage.First.ObjType == PXObjectType.Player)
                            {
                                MsgPlayerDamage msg = new MsgPlayerDamage(damage);
                                GameController.AddMessage(msg);
                            }
                        }
                    }
                }
            }
        }
    }
}
