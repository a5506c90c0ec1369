/*
 * Runs an NPC through a timed state machine. The NPC wanders between IDLE and MOVING in random
 * cardinal directions, pauses in DETECTING when its detector reports a target, then CHASES along a
 * nav-mesh path until the path ends, the NPC gets stuck or the chase times out. Update works in a
 * fixed order each frame: death handling, detection, path refresh, damage knockback, entry
 * actions, timer advance, DoStateChange, movement, and finally recording prevAction. State, facing
 * and speed live in the shared NpcState. NpcHealth raises Hit and RecentlyDamaged flags that this
 * class consumes and clears. Subclasses hook the SPECIAL state through the two virtual methods.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Subsystems.GameController.Messages;
using MiniExterm_v2.Components.NPC;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.Physics;

namespace MiniExterm_v2.Components.NPC
{
    public class NpcAiChaseBase : IAiComponent
    {
        /// <summary>
        /// Minimum milliseconds between random facing changes. Both wandering and collisions use
        /// it.
        /// </summary>
        const int DirChangeDelay = 500;
        const int WalkDurationMax = 2000;
        const int WalkDurationMin = 1000;
        const int idleDurationMax = 2000;
        const int IdleDurationMin = 1000;
        const int DetectionRadius = 384;
        const int DetectDuration = 500;
        /// <summary>
        /// A chase that is still running after this many milliseconds gives up and returns to IDLE.
        /// </summary>
        const int ChaseDuration = 20000;
        const int ChaseDirChangeDelay = 150;
        const int ChasePathRecalcDelay = 250;
        /// <summary>
        /// Counted down by frame time on every Update. Detection can start DETECTING only while
        /// this is below zero. A failed path search sets it to 1000, so the NPC waits about a
        /// second before it can detect again.
        /// </summary>
        public int PathFindFailedCooldown { get; set; }
        /// <summary>
        /// While chasing, if the physics center has moved less than stuckDetectMinDist in this many
        /// milliseconds, the NPC counts as stuck.
        /// </summary>
        const int stuckDetectDuration = 2000;
        const float stuckDetectMinDist = 100;
        const int DamagedDuration = 1500;

        private struct ObjectSide
        {
            public const int LEFT = -1;
            public const int RIGHT = 1;
        }

        protected Entity entity;
        protected PositionInformationComponent posInfo;
        protected NpcState state;
        protected NpcAnimation animation;
        protected IPhysicsComponent phys;

        /// <summary>
        /// The state at the end of the previous Update. Comparing against it tells which state was
        /// just entered.
        /// </summary>
        protected Action prevAction;
        protected int stateElapsedTime;

        protected Random random;
        protected int elapsedSinceDirChange;
        protected int stateDuration;
        protected NpcHealth health;
        protected List<Vector3> chasePath;
        /// <summary>
        /// Grows every frame and resets to zero whenever a chase ends. DoStateChange reads it to
        /// skip the detection pause for a quick re-detection.
        /// </summary>
        protected int elapsedSinceChaseFinished;
        int chasePathRecalcElapsed;
        Vector3 stuckDetectPos;
        int stuckDetectElapsed;
        int damagedElapsed;
        /// <summary>
        /// A unit vector pointing away from the last damage origin, snapped to one axis. It is
        /// computed on the first frame of a damage reaction.
        /// </summary>
        Vector3 fallbackDir;
        /// <summary>
        /// The state to return to if no path can be found when detection begins.
        /// </summary>
        Action preDetection;
        NpcDetectionRadius detector;

        public NpcAiChaseBase(Entity entity, PositionInformationComponent posInfo, NpcState state, NpcAnimation animation, IPhysicsComponent phys, NpcHealth health, NpcDetectionRadius detector)
        {
            this.entity = entity;
            this.posInfo = posInfo;
            this.state = state;
            this.animation = animation;
            this.phys = phys;

            this.stateElapsedTime = 0;
            this.elapsedSinceDirChange = 0;

            this.random = new System.Random();

            this.health = health;
            this.detector = detector;
        }

        public override Vector3 GetPosition()
        {
            return posInfo.Position;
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

        public override void Update(GameTime time)
        {
            // A DEAD NPC only flags its entity for disposal. The early return skips every later
            // step.
            if (state.state == Action.DEAD)
            {
                entity.Dispose = true;
                return;
            }

            if (state.state == Action.DYING)
            {
                // While DYING, the physics component is taken off the entity on every frame of
                // that state.
                entity.RemoveComponent(phys);
            }

            PathFindFailedCooldown -= time.ElapsedGameTime.Milliseconds;

            if (state.state == Action.IDLE || state.state == Action.MOVING)
            {
                if (detector.Detected)
                {
                    // Detection is ignored when StopOnLowHealth is set and health is 4 or less.
                    // Otherwise the flag is consumed even while the cooldown blocks the switch, so
                    // that detection is dropped.
                    if (!detector.StopOnLowHealth || health.Health > 4)
                    {
                        detector.Detected = false;
                        if (PathFindFailedCooldown < 0)
                        {
                            preDetection = state.state;
                            state.state = Action.DETECTING;
                        }
                    }
                }
            }

            if (state.state == Action.CHASING)
            {
                state.speedModifier = Constants.NpcConstants.AntChaseSpeed;

                chasePathRecalcElapsed += time.ElapsedGameTime.Milliseconds;
                // The path is refreshed once more than 250 ms has passed. It starts from the
                // physics center with Z zeroed, because nav-mesh nodes lie at Z=0.
                if (chasePathRecalcElapsed > ChasePathRecalcDelay)
                {
                    var center = phys.GetCenter();
                    center.Z = 0;
                    chasePath = PhysicsEngine.navMesh.GetPath(center, detector.Target);
                    chasePathRecalcElapsed = 0;
                }
            }
            else
            {
                state.speedModifier = Constants.NpcConstants.AntWalkSpeed;
            }

            // Knockback and damage pulse. On the first frame, fallbackDir keeps only the larger
            // axis of the vector to the damage origin and is then inverted. For example, an origin
            // 30 right and 10 down gives (30,0), then (1,0,0), then (-1,0,0). For the first 125 ms
            // the NPC is pushed 8 units per frame regardless of frame time, about 64 units at 60
            // frames per second.
            if (health.Hit || health.RecentlyDamaged)
            {
                if (state.state != Action.DYING)
                {
                    if (damagedElapsed == 0 && state.state != Action.DYING)
                    {
                        if (health.RecentlyDamaged)
                        {
                            GxPulsate pulse = new GxPulsate(animation, 100, DamagedDuration);
                            entity.AddComponent(pulse);
                        }

                        fallbackDir = health.damageOrigin - posInfo.Position;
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
                    if (damagedElapsed < 125)
                    {
                        posInfo.Position += fallbackDir * 8;
                    }

                    // After DamagedDuration (1500 ms) the counter and RecentlyDamaged reset, so a
                    // later hit starts a fresh reaction.
                    if (damagedElapsed > DamagedDuration)
                    {
                        damagedElapsed = 0;
                        health.RecentlyDamaged = false;
                    }

                    // Any Hit, even one that did no damage, interrupts the current behaviour and
                    // idles the NPC for 500 ms. damagedElapsed restarts at zero, so the reaction
                    // timing begins again on the next frame.
                    if (health.Hit)
                    {
                        state.state = Action.IDLE;
                        stateElapsedTime = 0;
                        stateDuration = 500;
                        health.Hit = false;
                        damagedElapsed = 0;
                    }
                }
            }

            // Entry actions run when the state differs from the one recorded at the end of the
            // last Update. That covers changes made outside Update and changes made earlier in
            // this Update (detection, hits). Changes made by DoStateChange or by movement in the
            // same frame do not get entry actions, because prevAction is recorded after them.
            if (state.state != prevAction)
            {
                if (state.state == Action.DYING)
                {
                    stateElapsedTime = 0;
                    NpcFactory.NPCDeath(entity, posInfo, animation);
                }
                else if (state.state == Action.DETECTING)
                {
                    // The path is searched only if none remains. A null result aborts detection
                    // back to the earlier state and starts the 1000 ms cooldown. An empty but
                    // non-null list stays in DETECTING.
                    if (chasePath == null || chasePath.Count == 0)
                    {
                        var center = phys.GetCenter();
                        center.Z = 0;
                        chasePath = PhysicsEngine.navMesh.GetPath(center, detector.Target);
                        if (chasePath == null)
                        {
                            state.state = preDetection;
                            PathFindFailedCooldown = 1000;
                        }
                        else
                        {
                            stateElapsedTime = 0;
                        }
                    }
                }
                else if (state.state == Action.CHASING)
                {
                    // Sets the reference point and timer that FollowChasePath uses to detect being
                    // stuck.
                    stuckDetectPos = phys.GetCenter();
                    stuckDetectElapsed = 0;
                    stateElapsedTime = 0;
                }
            }

            // Timers advance after the entry resets, so a freshly entered state already counts
            // this frame.
            stateElapsedTime += time.ElapsedGameTime.Milliseconds;
            elapsedSinceDirChange += time.ElapsedGameTime.Milliseconds;
            elapsedSinceChaseFinished += time.ElapsedGameTime.Milliseconds;

            DoStateChange();

            UpdateNPCPosition(time);

            prevAction = state.state;

        }

        /// <summary>
        /// In MOVING, speedModifier is in units per second. For example, a speed of 100 over a 16
        /// ms frame moves 1.6 units along the facing. In CHASING, path following decides the
        /// movement. Other states do not move.
        /// </summary>
        private void UpdateNPCPosition(GameTime time)
        {
            if (state.state == Action.MOVING)
            {
                Vector3 dir = new Vector3();

                switch (state.direction)
                {
                    case Direction.DOWN:
                        dir.Y = 1;
                        break;
                    case Direction.LEFT:
                        dir.X = -1;
                        break;
                    case Direction.RIGHT:
                        dir.X = 1;
                        break;
                    case Direction.UP:
                        dir.Y = -1;
                        break;
                }

                dir *= state.speedModifier * (time.ElapsedGameTime.Milliseconds / 1000.0f);

                posInfo.Position += dir;
            }
            else if (state.state == Action.CHASING)
            {
                FollowChasePath(time);
            }
        }

        private void FollowChasePath(GameTime time)
        {
            var center = phys.GetCenter();

            if (state.state == Action.CHASING)
            {
                // Every 2000 ms of chasing, the center is compared with the last checkpoint.
                // Moving less than 100 units clears the path and idles the NPC. The empty-path
                // branch below then also runs this frame and picks a random idle duration.
                stuckDetectElapsed += time.ElapsedGameTime.Milliseconds;
                if (stuckDetectElapsed > stuckDetectDuration)
                {
                    stuckDetectElapsed = 0;

                    var delta = center - stuckDetectPos;
                    if (delta.Length() < stuckDetectMinDist)
                    {
                        if (chasePath != null)
                        {
                            chasePath.Clear();
                            state.state = Action.IDLE;
                            state.speedModifier = Constants.NpcConstants.AntWalkSpeed;
                        }
                    }
                    else
                    {
                        stuckDetectPos = center;
                    }
                }
            }


            if (chasePath != null && chasePath.Count > 0)
            {
                // A waypoint within 64 units of the center counts as reached and is dropped before
                // steering.
                var deltaZero = chasePath.First() - center;
                if (deltaZero.Length() < 64)
                    chasePath.RemoveAt(0);

                if (chasePath.Count > 0)
                {
                    Vector3 dir = new Vector3();
                    // Between heading updates the NPC keeps moving along its current facing. The
                    // heading is re-evaluated at most every 150 ms.
                    dir = SetDirBasedOnState(dir);

                    if (elapsedSinceDirChange > ChaseDirChangeDelay)
                    {
                        elapsedSinceDirChange = 0;

                        var next = chasePath.First();
                        var delta = next - center;
                        var deltaLen = delta.Length();
                        delta.Normalize();

                        var obstacleNml = Vector3.Zero;
                        float obstacleDist = 0;
                        IPhysicsComponent obstacle = null;

                        // Only the nearest obstacle within 200 units is considered. It steers the
                        // NPC only if it is not the player and is closer than 160.
                        obstacle = PhysicsEngine.GetNearest(phys, 200, PhysicsEngine.Obstacles);

                        if (obstacle != null)
                        {
                            if (obstacle.ObjType != PXObjectType.Player)
                            {
                                obstacleNml = (obstacle.GetCenter() - center);
                                obstacleDist = obstacleNml.Length();
                                if (obstacleDist < 160)
                                {
                                    obstacleNml.Normalize();

                                    SetMovementDirection(ref delta, ref obstacleNml);
                                }
                            }
                        }

                        DetermineDirection(ref delta, ref dir);
                    }

                    dir *= state.speedModifier * (time.ElapsedGameTime.Milliseconds / 1000.0f);

                    posInfo.Position += dir;
                }
            }

            // Runs whenever no waypoints remain, including after the stuck check cleared them or a
            // null path. The chase ends with a random idle duration of 1000 to 1999 ms.
            if (chasePath == null || chasePath.Count == 0)
            {
                elapsedSinceChaseFinished = 0;
                state.state = Action.IDLE;
                state.speedModifier = Constants.NpcConstants.AntWalkSpeed;
                stateElapsedTime = 0;
                stateDuration = random.Next(IdleDurationMin, idleDurationMax);
            }
        }

        /// <summary>
        /// Both vectors are unit length. When the target lies within about 53 degrees of the
        /// obstacle (dot above 0.6), the double cross product removes the part of the target
        /// direction that points at the obstacle. For example, target (1,0,0) and obstacle
        /// (0.8,0.6,0) give dot 0.8; target minus 0.8 times obstacle is (0.36,-0.48), which
        /// normalizes to (0.6,-0.8).
        /// </summary>
        private static void SetMovementDirection(ref Vector3 deltaToTarget, ref Vector3 deltaToObstacle)
        {
            var dot = Vector3.Dot(deltaToTarget, deltaToObstacle);

            if (dot > 0.6f)
            {
                var cross = Vector3.Cross(deltaToObstacle, deltaToTarget);
                var cross2 = Vector3.Cross(cross, deltaToObstacle);
                cross2.Normalize();
                deltaToTarget = cross2;
            }
        }

        /// <summary>
        /// Returns the unit vector of the current facing. The caller passes a zero vector, so only
        /// one axis is set.
        /// </summary>
        private Vector3 SetDirBasedOnState(Vector3 dir)
        {
            switch (state.direction)
            {
                case Direction.RIGHT:
                    dir.X = 1;
                    break;
                case Direction.DOWN:
                    dir.Y = 1;
                    break;
                case Direction.LEFT:
                    dir.X = -1;
                    break;
                case Direction.UP:
                    dir.Y = -1;
                    break;
            }
            return dir;
        }

        /// <summary>
        /// The larger component of delta picks the facing, and ties go to the vertical axis. For
        /// example, (0.6,-0.8) gives UP with dir (0,-1,0).
        /// </summary>
        private void DetermineDirection(ref Vector3 delta, ref Vector3 dir)
        {
            if (Math.Abs(delta.X) > Math.Abs(delta.Y))
            {
                if (delta.X > 0)
                {
                    state.direction = Direction.RIGHT;
                    dir = new Vector3(1, 0, 0);
                }
                else
                {
                    state.direction = Direction.LEFT;
                    dir = new Vector3(-1, 0, 0);
                }
            }
            else
            {
                if (delta.Y > 0)
                {
                    state.direction = Direction.DOWN;
                    dir = new Vector3(0, 1, 0);
                }
                else
                {
                    state.direction = Direction.UP;
                    dir = new Vector3(0, -1, 0);
                }
            }
        }

        protected virtual void DoStateChange()
        {
            // A re-detection less than 100 ms after a chase ended goes straight back to CHASING.
            // It skips the detection pause and dialog, and the path starts from posInfo.Position
            // rather than the physics center.
            if (elapsedSinceChaseFinished < 100 && state.state == Action.DETECTING)
            {
                state.state = Action.CHASING;
                state.speedModifier = Constants.NpcConstants.AntChaseSpeed;
                stateElapsedTime = 0;
                stateDuration = ChaseDuration;
                chasePath = PhysicsEngine.navMesh.GetPath(posInfo.Position, detector.Target);
            }
            else
            if (state.state == Action.DETECTING && prevAction != Action.DETECTING)
            {
                // This runs only on the first frame of DETECTING: it sets the 500 ms pause and
                // spawns one detection dialog entity.
                stateDuration = DetectDuration;

                ScreenManager.currentScreen.AddEntity(NpcFactory.DetectionDialog(posInfo));
            }

            // Timeout transitions: MOVING and IDLE alternate, DETECTING becomes CHASING, CHASING
            // ends in IDLE with the path cleared, and SPECIAL lets the subclass choose the next
            // state.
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
                else if (state.state == Action.DETECTING)
                {
                    state.state = Action.CHASING;
                    state.speedModifier = Constants.NpcConstants.AntChaseSpeed;
                }
                else if (state.state == Action.CHASING)
                {
                    elapsedSinceChaseFinished = 0;
                    state.state = Action.IDLE;
                    state.speedModifier = Constants.NpcConstants.AntWalkSpeed;
                    chasePath.Clear();
                }
                else if (state.state == Action.SPECIAL)
                {
                    DoEndSpecialState();
                }

                stateElapsedTime = 0;

                if (state.state == Action.MOVING)
                {
                    // Random.Next excludes the upper bound, so a walk lasts 1000 to 1999 ms. A new
                    // random facing from 0 to 3 is picked only if the last change was more than
                    // 500 ms ago.
                    stateDuration = random.Next(WalkDurationMin, WalkDurationMax);

                    if (elapsedSinceDirChange > DirChangeDelay)
                    {
                        elapsedSinceDirChange = 0;

                        state.direction = (Direction)random.Next(4);
                    }
                }
                else if (state.state == Action.IDLE)
                {
                    stateDuration = random.Next(IdleDurationMin, idleDurationMax);
                }
                else if (state.state == Action.CHASING)
                {
                    stateDuration = ChaseDuration;
                }
                else if (state.state == Action.SPECIAL)
                {
                    DoStartSpecialState();
                }
            }
        }

        protected virtual void DoStartSpecialState()
        {
        }

        protected virtual void DoEndSpecialState()
        {
        }

        /// <summary>
        /// The single-argument override ignores every message. Collision handling lives in the
        /// overload that takes the damage to send.
        /// </summary>
        public override void ProcessMessage(IMessage message)
        {
        }

        /// <summary>
        /// Handles a physics collision that involves this NPC, unless the AI is paused. Contact
        /// turns the NPC to a random facing (throttled by DirChangeDelay). Unless the NPC is dying
        /// or dead, or the other object is another NPC, it resolves the overlap against immovable
        /// objects only and sends MsgPlayerDamage with the given damage when the other object is
        /// the player.
        /// </summary>
        public void ProcessMessage(IMessage message, int damage)
        {
            if (message.Group == MESSAGE_GROUP.PHYSICS && message.Type == MESSAGE_TYPE.COLLISION_EVENT && !AIEngine.Paused)
            {
                var msgCollision = message as MsgCollision;
                if (msgCollision.First == phys || msgCollision.Second == phys)
                {
                    if (elapsedSinceDirChange > DirChangeDelay)
                    {
                        elapsedSinceDirChange = 0;

                        state.direction = (Direction)random.Next(4);
                    }

                    // The other object is Second when this NPC is First, and First otherwise. The
                    // two branches apply the same rules to whichever one it is.
                    if (msgCollision.First == phys)
                    {
                        if (state.state != Action.DYING && state.state != Action.DEAD && msgCollision.Second.ObjType != PXObjectType.SmallNpc && msgCollision.Second.ObjType != PXObjectType.BigNpc)
                        {
                            if (!msgCollision.Second.IsMoveable)
                            {
                                phys.ResolveCollision(msgCollision.Second);
                            }
                            if (msgCollision.Second.ObjType == PXObjectType.Player)
                            {
                                MsgPlayerDamage msg = new MsgPlayerDamage(damage);
                                GameController.AddMessage(msg);
                            }
                        }
                    }
                    else if (state.state != Action.DYING && state.state != Action.DEAD && msgCollision.First.ObjType != PXObjectType.SmallNpc && msgCollision.First.ObjType != PXObjectType.BigNpc)
                    {
                        if (!msgCollision.First.IsMoveable)
                        {
                            phys.ResolveCollision(msgCollision.First);
                        }
                        if (msgCollision.First.ObjType == PXObjectType.Player)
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
