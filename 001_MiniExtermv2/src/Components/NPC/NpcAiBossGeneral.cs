/*
 * Runs a boss enemy as a timed state machine kept in a passed-in state object and advanced once
 * per Update. The boss chases the detector's target for ChaseModeTime, then stands and sprays
 * fireballs in a 16-direction ring for TurrentModeFireTime, then goes IDLE. A hit pauses it in
 * DAMAGED for DamagedDuration and then switches it into a firing mode. Entering DYING posts the
 * death-sequence message and adds death components to the entity, and DEAD marks the entity for
 * disposal. Collision messages resolve it against immovable objects and damage the player on
 * contact.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.Audio;

using MiniExterm_v2.Subsystems.GameController.Messages;
using MiniExterm_v2.Subsystems.AI;

namespace MiniExterm_v2.Components.NPC
{
    public class NpcAiBossGeneral : AI.IAiComponent
    {
        #region Constants
        /// <summary>
        /// Minimum milliseconds between fireballs; a shot needs strictly more than this since the
        /// last one.
        /// </summary>
        const int shootCooldown = 50;

        /// <summary>
        /// Durations in milliseconds: turret firing window, short firing burst after being hit
        /// while chasing, and chase length.
        /// </summary>
        const int TurrentModeFireTime = 6000;
        const int TurrentOneShotTime = 1000;
        const int ChaseModeTime = 8000;

        /// <summary>
        /// DyingDuration is stored into stateDuration on entering DYING; DamagedDuration is how
        /// long a hit pauses the boss.
        /// </summary>
        const int DyingDuration = 10000;
        const int DamagedDuration = 1000;
        #endregion

        #region Data Members
        protected Entity entity;
        protected PositionInformationComponent posInfo;
        protected NpcAnimation animation;
        /// <summary>
        /// Action, facing and firing mode live in this passed-in object rather than in fields of
        /// this class.
        /// </summary>
        private NpcStateBossGeneral state;
        protected IPhysicsComponent phys;
        /// <summary>
        /// Action at the end of the previous Update; comparing with it detects state changes made
        /// since then.
        /// </summary>
        protected Action prevAction;
        /// <summary>
        /// Action interrupted by the current hit, used to choose what follows the damage pause.
        /// </summary>
        protected Action prevActionBeforeDamaged;
        protected int stateElapsedTime;

        protected Random random;

        protected int elapsedSinceDirChange;
        protected int stateDuration;
        /// <summary>
        /// Milliseconds spent chasing; it grows only in CHASING and resets only when DoStateChange
        /// switches to turret, so chase time interrupted by a hit carries over.
        /// </summary>
        protected int chaseElapsed;
        protected NpcHealth health;
        protected List<Vector3> chasePath;
        protected int elapsedSinceChaseFinished;
        /// <summary>
        /// Index 0 to 15 into the fireball direction table.
        /// </summary>
        private int currFireball;

        private int damagedElapsed;
        NpcDetectionRadiusBoss detector;

        private int elapsedSinceLastShoot;
        #endregion

        #region Constructors
        public NpcAiBossGeneral(Entity entity, PositionInformationComponent posInfo,
            NpcStateBossGeneral state, NpcAnBossGeneral animation,
            IPhysicsComponent phys, NpcHealth health,
            NpcDetectionRadiusBoss detector)
        {
            this.entity = entity;
            this.posInfo = posInfo;
            this.state = state;
            this.animation = animation;
            this.phys = phys;
            this.stateElapsedTime = 0;
            this.elapsedSinceDirChange = 0;
            this.random = new Random();
            this.health = health;
            this.detector = detector;

            this.state.state = Action.CHASING;
        }
        #endregion

        #region IAiComponent Methods
        public override Vector3 GetPosition()
        {
            return this.posInfo.Position;
        }

        public override void Register()
        {
            base.Register();
            // Only the PHYSICS group is joined, for collision messages.
            GameController.RegisterComponent(this, MESSAGE_GROUP.PHYSICS);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void Update(GameTime time)
        {
            // DEAD is checked first, so a dead boss does no other work before disposal.
            if (this.state.state == Action.DEAD)
            {
                this.entity.Dispose = true;
                return;
            }

            // prevAction is set too so the change block below treats this as no change and keeps
            // the current timers and stateDuration.
            if (this.state.state == Action.DETECTING)
            {
                this.state.state = Action.CHASING;
                this.prevAction = this.state.state;
            }

            #region Damage Detection
            if (this.health.RecentlyDamaged)
            {
                // Only the first frame of a hit enters DAMAGED; later frames of the same pause
                // just add time, and a dying or dead boss is never interrupted.
                if (this.damagedElapsed == 0 && this.state.state != Action.DYING && this.state.state != Action.DEAD)
                {
                    this.prevActionBeforeDamaged = this.state.state;
                    this.state.state = Action.DAMAGED;
                    AudioManager.PlaySound("BossGeneralHit");
                }

                damagedElapsed += time.ElapsedGameTime.Milliseconds;

                // After more than 1000 ms: a hit while chasing leads to a 1000 ms one-shot firing
                // burst, a hit while firing resumes turret mode, and anything else ends in IDLE.
                if (damagedElapsed > NpcAiBossGeneral.DamagedDuration && this.state.state != Action.DEAD && this.state.state != Action.DYING)
                {
                    damagedElapsed = 0;
                    this.health.RecentlyDamaged = false;

                    if (this.prevActionBeforeDamaged == Action.CHASING)
                    {
                        this.state.state = Action.SPECIAL;
                        this.stateDuration = TurrentOneShotTime;
                        this.state.special = NpcStateBossGeneral.Special.OneShot;
                    }
                    else if (this.prevActionBeforeDamaged == Action.SPECIAL)
                    {
                        this.state.state = Action.SPECIAL;
                        this.state.special = NpcStateBossGeneral.Special.Turret;
                        this.stateDuration = TurrentModeFireTime;
                        // Setting prevAction here stops the change block from running, so
                        // stateElapsedTime keeps counting from the start of the damage pause and
                        // that time counts against the 6000 ms window.
                        this.prevAction = this.state.state;
                    }
                    else
                    {
                        this.state.state = Action.IDLE;
                    }
                }
            }
            #endregion

            // Reset timers for every state change
            if (this.state.state != this.prevAction)
            {
                // Runs once per transition made before this point in the frame; transitions made
                // later by DoStateChange zero their own timers, because prevAction already matches
                // them on the next frame.
                this.stateElapsedTime = 0;

                // The death message and death components are produced once, on the first frame in
                // DYING.
                if (this.state.state == Action.DYING)
                {
                    this.stateDuration = DyingDuration;

                    MsgBossDeathSequence msg = new MsgBossDeathSequence();
                    GameController.AddMessage(msg);

                    var components = NpcFactory.BossDeath(this.entity, this.posInfo, this.animation);

                    foreach (IComponent comp in components)
                    {
                        this.entity.AddComponent(comp);
                    }
                }
                else if (this.state.state == Action.CHASING)
                {
                    this.stateDuration = ChaseModeTime;
                }
                else if (this.state.state == Action.SPECIAL)
                {
                    // A OneShot burst keeps the 1000 ms duration set by the damage branch.
                    if (this.state.special != NpcStateBossGeneral.Special.OneShot)
                    {
                        this.stateDuration = TurrentModeFireTime;
                    }
                }
            }

            // Timer-based transitions happen after the change block, so movement or firing below
            // already uses the new state this frame.
            this.DoStateChange();

            if (this.state.state == Action.CHASING)
            {
                this.UpdateNpcPosition(time);
 
            }
            else if (this.state.state == Action.SPECIAL)
            {
                this.UpdateNpcFiring(time);

            }

            if (this.state.state == Action.CHASING)
                this.chaseElapsed += time.ElapsedGameTime.Milliseconds;

            this.stateElapsedTime += time.ElapsedGameTime.Milliseconds;
            this.elapsedSinceDirChange += time.ElapsedGameTime.Milliseconds;
            this.elapsedSinceChaseFinished += time.ElapsedGameTime.Milliseconds;

            // Recorded last, so next frame's change block sees every transition made this frame as
            // already handled.
            this.prevAction = this.state.state;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// IDLE and DYING have no timed exit in this class; DAMAGED ends in the damage block of
        /// Update.
        /// </summary>
        protected void DoStateChange()
        {
            if (this.state.state == Action.CHASING)
            {
                // Chase over: switch to turret firing and zero the timers here, since the change
                // block has already run this frame.
                if (this.chaseElapsed > this.stateDuration)
                {
                    this.state.state = Action.SPECIAL;
                    this.stateElapsedTime = 0;
                    this.chaseElapsed = 0;
                    this.state.special = NpcStateBossGeneral.Special.Turret;
                    this.stateDuration = TurrentModeFireTime;
                }
            }
            else if (this.state.state == Action.SPECIAL)
            {
                if (this.stateElapsedTime > this.stateDuration)
                {
                    // Firing over: the boss goes IDLE with stateDuration preset to the chase
                    // length.
                    this.state.state = Action.IDLE;
                    this.stateElapsedTime = 0;
                    this.stateDuration = ChaseModeTime;
                }
            }
        }

        protected void UpdateNpcPosition(GameTime time)
        {
            // Heads for the detector's target in the XY plane only.
            Vector3 motion = this.detector.Target - this.posInfo.Position;

            motion.Z = 0;

            // Facing follows the larger axis, vertical on ties: motion (30,-40) has the larger Y
            // and a negative Y, so it faces UP.
            if (Math.Abs(motion.X) > Math.Abs(motion.Y))
            {
                if (motion.X > 0) this.state.direction = Direction.RIGHT;
                else this.state.direction = Direction.LEFT;
            }
            else
            {
                if (motion.Y > 0) this.state.direction = Direction.DOWN;
                else this.state.direction = Direction.UP;
            }

            motion.Normalize();

            // A boss sitting exactly on its target normalizes a zero vector to NaN, and this check
            // skips the move.
            if (!Single.IsNaN(motion.X) && !Single.IsNaN(motion.Y))
            {
                // Speed is 140 units per second: a 16 ms frame moves 140 * 16 / 1000 = 2.24 units.
                this.posInfo.Position += (motion * 140 * time.ElapsedGameTime.Milliseconds / 1000);
            }
        }

        protected void UpdateNpcFiring(GameTime time)
        {
            // A zero state timer means firing just began, so the ring restarts at index 0.
            if (this.stateElapsedTime == 0)
            {
                this.currFireball = 0;
            }

            if (this.currFireball > 15)
            {
                this.currFireball = 0;
            }

            // This timer is not reset between firing phases, so the first shot of a new phase can
            // come immediately.
            this.elapsedSinceLastShoot += time.ElapsedGameTime.Milliseconds;

            if (this.elapsedSinceLastShoot > NpcAiBossGeneral.shootCooldown)
            {
                this.elapsedSinceLastShoot = 0;
                MsgShootFireball msg = null;

                // Indices sweep clockwise on screen in 22.5-degree steps: 0 down, 4 left, 8 up, 12
                // right. Spawn offsets sit on a 200 by 200 square centred 50 units above the boss,
                // each on the side the shot travels.
                switch (this.currFireball)
                {
                    case 12:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(100, -50, 0), new Vector3(1, 0, 0), this.phys);
                        break;

                    case 13:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(100, 0, 0), new Vector3(0.9238795f, 0.382683f, 0), this.phys);
                        break;

                    case 14:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(100, 50, 0), new Vector3(0.707106f, 0.707106f, 0), this.phys);
                        break;

                    case 15:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(50, 50, 0), new Vector3(0.382683f, 0.92388f, 0), this.phys);
                        break;

                    case 0:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(0, 50, 0), new Vector3(0, 1, 0), this.phys);
                        break;

                    case 1:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(-50, 50, 0), new Vector3(-0.382683f, 0.92388f, 0), this.phys);
                        break;

                    case 2:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(-100, 50, 0), new Vector3(-0.707106f, 0.707106f, 0), this.phys);
                        break;

                    case 3:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(-100, 0, 0), new Vector3(-0.92388f, 0.382683f, 0), this.phys);
                        break;

                    case 4:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(-100, -50, 0), new Vector3(-1, 0, 0), this.phys);
                        break;

                    case 5:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(-100, -100, 0), new Vector3(-0.92388f, -0.382683f, 0), this.phys);
                        break;

                    case 6:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(-100, -150, 0), new Vector3(-0.707106f, -0.707106f, 0), this.phys);
                        break;

                    case 7:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(-50, -150, 0), new Vector3(-0.382683f, -0.92388f, 0), this.phys);
                        break;

                    case 8:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(0, -150, 0), new Vector3(0, -1, 0), this.phys);
                        break;

                    case 9:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(50, -150, 0), new Vector3(0.382683f, -0.92388f, 0), this.phys);
                        break;

                    case 10:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(100, -150, 0), new Vector3(0.707106f, -0.707106f, 0), this.phys);
                        break;

                    case 11:
                        msg = new MsgShootFireball(this.posInfo.Position + new Vector3(100, -100, 0), new Vector3(0.92388f, -0.382683f, 0), this.phys);
                        break;
                }

                // currFireball is 0 to 15 here, so msg always matches a case.
                GameController.AddMessage(msg);

                this.currFireball++;
            }
        }
        #endregion

        #region Message Processing
        public override void ProcessMessage(IMessage message)
        {
            #region Collision Handling
            // Collisions are ignored while the AI engine is paused.
            if (message.Group == MESSAGE_GROUP.PHYSICS &&
                message.Type == MESSAGE_TYPE.COLLISION_EVENT &&
                !AIEngine.Paused)
            {
                Subsystems.Physics.MsgCollision collision =
                    message as Subsystems.Physics.MsgCollision;

                // Both branches do the same thing with whichever body is not the boss's own.
                if (collision.First == this.phys || collision.Second == this.phys)
                {
                    if (collision.First == this.phys)
                    {
                        if (this.state.state != Action.DYING &&
                            this.state.state != Action.DEAD)
                        {
                            // Collisions with small or big NPCs get no response here.
                            if (collision.Second.ObjType != PXObjectType.SmallNpc &&
                                collision.Second.ObjType != PXObjectType.BigNpc)
                            {
                                // Only immovable bodies are resolved against the boss's physics
                                // component; each contact with the player posts one damage
                                // message, so damage repeats for every collision message received.
                                if (!collision.Second.IsMoveable)
                                    this.phys.ResolveCollision(collision.Second);

                                if (collision.Second.ObjType == PXObjectType.Player)
                                {
                                    MsgPlayerDamage msg = new MsgPlayerDamage(Constants.NpcConstants.BossGeneralDamage);
                                    GameController.AddMessage(msg);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (this.state.state != Action.DYING &&
                            this.state.state != Action.DEAD)
                        {
                            if (collision.First.ObjType != PXObjectType.SmallNpc &&
                                collision.First.ObjType != PXObjectType.BigNpc)
                            {
                                if (!collision.First.IsMoveable)
                                    this.phys.ResolveCollision(collision.First);

                                if (collision.First.ObjType == PXObjectType.Player)
                                {
                                    MsgPlayerDamage msg = new MsgPlayerDamage(Constants.NpcConstants.BossGeneralDamage);
                                    GameController.AddMessage(msg);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
