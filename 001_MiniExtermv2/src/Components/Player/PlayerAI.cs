/*
 * Runs the player's game logic from two sources: messages from the game controller and the
 * per-frame Update. ProcessMessage takes collisions from the physics group, where it starts block
 * pushes or records a knockback direction away from NPCs. It also takes event-group messages, each
 * of which sets an action on the shared PlayerState and resets stateElapsed. Update then applies
 * invincibility knockback, slides the player through an active push, keeps a carried block above
 * the player and advances stateElapsed. DoStateChange runs at the end of every Update, moves timed
 * actions on once their durations pass, and queues the time-expired and player-dead messages.
 */
using System;
using System.Linq;
using MiniExterm_v2.Components.AI;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Utilities;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Subsystems.GameController.Messages;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Subsystems.AI;

namespace MiniExterm_v2.Components.Player
{
    /// <summary>
    /// This class holds all the AI stuff for the player. This is the meat and potatoes for the player
    /// animation and game logic
    /// </summary>
    public class PlayerAi : IAiComponent
    {
        private IPhysicsComponent bounds;   // The physics bounds for the player (for collisions)
        private PlayerState state;          // Holds the information for what state the player is in
        private Boolean pushing;            // Is the player pushing a block?
        private float pushingElapsed;       // How much time has elapsed in the pushing animation
        private float pushingDuration;      // How long it takes to push one block
        private Vector3 start;              // The starting position
        private Vector3 end;                // The ending position
        private PositionInformationComponent posInfo;   // The player position
        private PxCarryableBlock blockCarrying;         // The block the player is carrying
        private float stateElapsed;          // Holds the time elapsed in the given state
        private PlayerHealth health;        // The player's health
        private int elapsedInvincible;      // How long the player has been invincible
        private Entity entity;              // The entity that is tying components together

        /// <summary>
        /// Unit vector along one axis that points away from the NPC last touched.
        /// DoCollisionResolution sets it and Update applies it as knockback during invincibility.
        /// It starts as the zero vector and is never cleared, so a later invincibility period
        /// reuses the last value.
        /// </summary>
        Vector3 fallbackDir;

        private IGraphicsComponent gfx;     // The graphical component uninherited in the base IGC class

        /// <summary>
        /// The default constructor to set all the required values
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="gfx"></param>
        /// <param name="posInfo"></param>
        /// <param name="bounds"></param>
        /// <param name="state"></param>
        /// <param name="health"></param>
        public PlayerAi(Entity entity, IGraphicsComponent gfx, PositionInformationComponent posInfo, IPhysicsComponent bounds, PlayerState state, PlayerHealth health)
        {
            this.bounds = bounds;
            this.state = state;
            // pushingDuration stays 0 until AttemptPush sets it. Update divides by it only while
            // pushing is true, and AttemptPush sets the two together.
            this.pushing = false;
            this.pushingElapsed = 0f;
            this.posInfo = posInfo;
            this.health = health;
            this.entity = entity;
            this.gfx = gfx;
        }
        /// <summary>
        /// Returns the shared position component, so the value includes the knockback and push
        /// steps that Update adds to it.
        /// </summary>
        public override Vector3 GetPosition()
        {
            return this.posInfo.Position;
        }

        /*************************************************************************
        * Function : Register
        * 
        * Description : This function registers the component with the "event"
        * and "Physics" groups. This component deals with collisions and events
        * 
        * Inputs : None
        * 
        * Outputs : None
        * 
        * Error Conditions : None
        * 
        * Limitations : None
        *************************************************************************/
        public override void Register()
        {
            // ProcessMessage acts only on PHYSICS and EVENTS messages, so joining both groups here
            // is what feeds it collisions and player events.
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.PHYSICS);
            GameController.RegisterComponent(this, MESSAGE_GROUP.EVENTS);
        }

        /*************************************************************************
        * Function : UnRegister
        * 
        * Description : This function unregisters the player from all groups
        * 
        * Inputs : None
        * 
        * Outputs : None
        * 
        * Error Conditions : None
        * 
        * Limitations : None
        *************************************************************************/
        public override void UnRegister()
        {
            base.UnRegister();
            // Takes no group argument, unlike the per-group registration in Register.
            GameController.UnRegister(this);
        }


        /*************************************************************************
         * Function : ProcessMessage
         * 
         * Description : This was to process the messages that were sent to the
         * component. The messages include collision events and event group messages
         * 
         * Inputs : the message from controller
         * 
         * Outputs : None
         * 
         * Error Conditions : None
         * 
         * Limitations : None
         *************************************************************************/
        public override void ProcessMessage(IMessage message)
        {
            #region Collision
            // Collisions are ignored while the AI engine is paused, so no push starts and no
            // knockback direction is recorded then. The cast relies on every collision event being
            // an MsgCollision.
            if (message.Group == MESSAGE_GROUP.PHYSICS && message.Type == MESSAGE_TYPE.COLLISION_EVENT && !AIEngine.Paused)
            {
                MsgCollision cm = message as MsgCollision;
                // Only pairs that include this player's own bounds matter, and the player may be
                // in either slot.
                if (cm.First == bounds || cm.Second == bounds)
                {
                    // Push blocks
                    if (cm.First.IsPushable || cm.Second.IsPushable)
                    {
                        // A push can only begin or continue while the player is moving. A standing
                        // player who touches a pushable block is handled as an ordinary contact.
                        if (state.moveState == PlayerState.MoveState.MOVING)
                        {
                            // cDir always points from the player's center to the other object's
                            // center, whichever slot the player is in. Both centers are read
                            // before ResolveCollision is called, so they describe the contact
                            // position.
                            Vector3 cDir;
                            if (cm.First == bounds)
                            {
                                Vector3 centerA = cm.First.GetCenter();
                                Vector3 centerB = cm.Second.GetCenter();
                                cDir = centerB - centerA;
                                bounds.ResolveCollision(cm.Second);
                            }
                            else
                            {
                                Vector3 centerA = cm.First.GetCenter();
                                Vector3 centerB = cm.Second.GetCenter();
                                cDir = centerA - centerB;
                                bounds.ResolveCollision(cm.First);
                            }
                            // Depth is dropped so only separation on the floor plane counts. For
                            // example, centers (0,0) and (100,0) give a distance of 100.
                            cDir.Z = 0;
                            float distance = cDir.Length();
                            // A push can only start when no action is active. While a block is
                            // carried, Update sets CARRYING every frame, so pushing never starts
                            // during a carry.
                            if (state.action == PlayerState.Action.NONE)
                            {
                                // The returned vector is cDir unchanged. AttemptPush acts through
                                // the player state and the push fields.
                                cDir = AttemptPush(cm, cDir, distance);
                            }
                            else
                            {
                                // 32 * 3 - 1 is 95. During another action, such as an ongoing
                                // push, the contact is left as resolved above only while the
                                // block's center is between 95 and 120 units away. Outside that
                                // band the normal resolution runs.
                                if (distance < 32 * 3 - 1 || distance > 120)
                                {
                                    // the block isn't behind, so put us back where we were
                                    DoCollisionResolution(cm);
                                }
                            }
                        }
                        else
                        {
                            // A player who is not moving gets the same handling as a non-pushable
                            // object: NPC contact records knockback, and anything else is
                            // separated.
                            DoCollisionResolution(cm);
                        }
                    }
                    else
                    {
                        DoCollisionResolution(cm);
                    }
                }
            }
            #endregion

            #region Event
            // Event messages are handled even while the AI engine is paused, unlike collisions.
            if (message.Group == MESSAGE_GROUP.EVENTS)
            {
                // Pick up blocks
                if (message.Type == MESSAGE_TYPE.PICK_UP_BLOCK)
                {
                    // A pick-up that arrives while a block is already carried is ignored, so only
                    // one block is held at a time.
                    if (blockCarrying == null)
                    {
                        MsgPickUp m = message as MsgPickUp;
                        blockCarrying = m.Block;
                        m.Block.BeingCarried = true;
                        m.Block.ObjType = PXObjectType.PickedUpBlock;
                        // Resetting stateElapsed starts the PICK_UP timer in DoStateChange. Until
                        // that timer ends, Update leaves the block where it is rather than pinning
                        // it above the player.
                        stateElapsed = 0f;
                        state.action = PlayerState.Action.PICK_UP;
                    }
                }
                // Throw blocks
                else if (message.Type == MESSAGE_TYPE.THROW_EVENT)
                {
                    // A throw with nothing carried does nothing. The block is handed to ThrowItem
                    // with the current facing and position before the reference is dropped.
                    if (blockCarrying != null)
                    {
                        blockCarrying.BeingCarried = false;
                        blockCarrying.Thrown = true;
                        ThrowItem.Throw(state.direction, blockCarrying, posInfo);
                        // Clearing the reference stops Update from repositioning the block above
                        // the player.
                        blockCarrying = null;
                        state.action = PlayerState.Action.THROW;
                        stateElapsed = 0f;
                    }
                }
                // Swat at anything
                else if (message.Type == MESSAGE_TYPE.SWAT_EVENT)
                {
                    // SWAT replaces any action and returns to NONE after 150 ms. If a block is
                    // carried, Update overwrites SWAT with CARRYING on the next unpaused frame.
                    state.action = PlayerState.Action.SWAT;
                    stateElapsed = 0f;
                }
                else if (message.Type == MESSAGE_TYPE.ITEM_OBTAINED)
                {
                    // Set player to item received state
                    state.action = PlayerState.Action.RECEIVE_ITEM;
                    stateElapsed = 0f;
                }
                else if (message.Type == MESSAGE_TYPE.PLAYER_DYING)
                {
                    // Adds a fade-to-white overlay entity, with 2000 and 1000 passed as given, and
                    // enters DYING. DoStateChange later moves this to DEAD and then queues
                    // MsgPlayerDead.
                    ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColor(MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.OVERLAY4, 2000, 1000, Color.White));
                    state.action = PlayerState.Action.DYING;
                    stateElapsed = 0f;
                }
                else if (message.Type == MESSAGE_TYPE.BOSS_DEATH_SEQUENCE)
                {
                    // Puts the player in a fully opaque, standing, down-facing idle pose with no
                    // action.
                    gfx.Alpha = 1f;
                    state.direction = PlayerState.MoveDirection.DOWN;
                    state.action = MiniExterm_v2.Components.Player.PlayerState.Action.NONE;
                    state.moveState = PlayerState.MoveState.STANDING;
                    stateElapsed = 0f;
                }
                else if (message.Type == MESSAGE_TYPE.VICTORY_SEQUENCE)
                {
                    // DoStateChange moves WINNING to WON once PlayerConstants.WinningDuration has
                    // passed.
                    state.action = PlayerState.Action.WINNING;
                    stateElapsed = 0f;
                }
                else if (message.Type == MESSAGE_TYPE.TIME_EXPIRED_SEQUENCE)
                {
                    // Uses the same fade as dying. DoStateChange moves TIME_EXPIRED_SEQUENCE to
                    // TIME_EXPIRED after 1500 ms and then queues MsgTimeExpired.
                    ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColor(MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.OVERLAY4, 2000, 1000, Color.White));
                    state.action = PlayerState.Action.TIME_EXPIRED_SEQUENCE;
                    stateElapsed = 0f;
                }
            }
            #endregion
        }


        #region Helper Code
        /*************************************************************************
         * these functions are repeatedly used
         *************************************************************************/

        
        /// <summary>
        /// This was to attempt the push the block if it was in a possible direction
        /// The final state will be PUSHING, or the resolution will be done and go
        /// nowhere
        /// </summary>
        /// <param name="cm"></param>
        /// <param name="dir"></param>
        /// <param name="dist"></param>
        /// <returns></returns>
        private Vector3 AttemptPush(MsgCollision cm, Vector3 dir, float dist)
        {
            // Is player pushing towards the block?

            bool possiblePush = false;

            // The larger component of dir decides which side the block is on, and the player must
            // face that side, with positive Y meaning DOWN. For example, dir (96, 10) is
            // horizontal and positive, so only RIGHT can push. A tie between |X| and |Y| goes to
            // the Y test.
            if (Math.Abs(dir.X) > Math.Abs(dir.Y))
            {
                // Test x direction
                if (dir.X > 0)
                {
                    // The block may have been to the right and we are facing it
                    if (state.direction == PlayerState.MoveDirection.RIGHT)
                    {
                        possiblePush = true;
                    }
                }
                else
                {
                    if (state.direction == PlayerState.MoveDirection.LEFT)
                    {
                        possiblePush = true;
                    }
                }
            }
            else
            {
                // Test y direction
                if (dir.Y > 0)
                {
                    // The block may have been above us, and we're facing it
                    if (state.direction == PlayerState.MoveDirection.DOWN)
                    {
                        possiblePush = true;
                    }
                }
                else
                {
                    if (state.direction == PlayerState.MoveDirection.UP)
                    {
                        possiblePush = true;
                    }
                }
            }
            if (possiblePush)
            {
                // The block's center must be strictly between 90 and 110 units away. Any other
                // distance falls back to ordinary collision resolution.
                if (dist > 90 && dist < 110)
                {
                    // Player can push this block
                    state.action = PlayerState.Action.PUSHING;
                    // Movement stays at the PUSHING speed until Update or DoStateChange restores
                    // WALKING after the push.
                    state.moveSpeedModifier = PlayerState.MoveSpeed.PUSHING;
                    state.moveState = PlayerState.MoveState.MOVING;

                    MsgBlockPush mbsm;

                    // The pushable object in the pair is the block, and it is asked to move 64
                    // units (32 * 2) in the player's facing. The cast converts the facing
                    // directly, so both direction enums must share underlying values.
                    if (cm.First.IsPushable)
                    {
                        mbsm = new MsgBlockPush((MsgBlockPush.MoveDirection)state.direction,
                            32 * 2, cm.First);
                    }
                    else
                    {
                        mbsm = new MsgBlockPush((MsgBlockPush.MoveDirection)state.direction,
                            32 * 2, cm.Second);
                    }

                    GameController.AddMessage(mbsm);

                    pushing = true;
                    pushingElapsed = 0f;
                    // start is the current position with Z cleared, and end is start plus 64 units
                    // along the facing. Update adds only fractions of end - start each frame and
                    // never sets the position outright.
                    start = posInfo.Position;
                    start.Z = 0;

                    switch (state.direction)
                    {
                        case PlayerState.MoveDirection.UP:
                            end = start + new Vector3(0, -32 * 2, 0);
                            break;
                        case PlayerState.MoveDirection.DOWN:
                            end = start + new Vector3(0, 32 * 2, 0);
                            break;
                        case PlayerState.MoveDirection.LEFT:
                            end = start + new Vector3(-32 * 2, 0, 0);
                            break;
                        case PlayerState.MoveDirection.RIGHT:
                            end = start + new Vector3(32 * 2, 0, 0);
                            break;
                    }

                    // This overrides the zero set above. Starting at -40 ms with a 500 ms duration
                    // keeps t clamped at 0 for about the first 40 ms. The player then covers the
                    // 64 units over the next 500 ms.
                    pushingElapsed = -40f;
                    pushingDuration = 500f;
                }

                else
                {
                    // The facing is right but the distance is not, so this is treated as an
                    // ordinary contact.
                    DoCollisionResolution(cm);
                }
            }
            else
            {
                DoCollisionResolution(cm);
            }
            return dir;
        }

        /// <summary>
        /// Function that does the appropriate collision resolution (and some hack for Npc's
        /// </summary>
        /// <param name="cm"></param>
        private void DoCollisionResolution(MsgCollision cm)
        {
            // NPC contact never separates the player. Unless the player is invincible or pushing,
            // it stores the direction away from the NPC, snapped to the larger axis, for Update to
            // use as knockback. Any other object is separated with ResolveCollision.
            if (cm.First == bounds)
            {
                if (cm.Second.ObjType == PXObjectType.SmallNpc || cm.Second.ObjType == PXObjectType.BigNpc)
                {
                    if(!health.Invincible && state.action != PlayerState.Action.PUSHING)
                    {
                        // The direction is taken from the player's position to the NPC's center.
                        // For example, (10, 40) normalizes to about (0.24, 0.97). Y is larger, so
                        // X is zeroed and the result normalizes to (0, 1).
                        fallbackDir = posInfo.Position - cm.Second.GetCenter();
                        fallbackDir.Z = 0;
                        fallbackDir.Normalize();

                        // On a tie between |X| and |Y|, X is zeroed and the knockback is vertical.
                        if (Math.Abs(fallbackDir.X) > Math.Abs(fallbackDir.Y))
                        {
                            fallbackDir.Y = 0;
                        }
                        else
                        {
                            fallbackDir.X = 0;
                        }

                        fallbackDir.Normalize();
                    }
                }
                else
                {
                    bounds.ResolveCollision(cm.Second);
                }
            }
            else
            {
                // Mirrors the branch above, with the player in the Second slot and the NPC in
                // First.
                if (cm.First.ObjType == PXObjectType.SmallNpc || cm.First.ObjType == PXObjectType.BigNpc)
                {
                    if(!health.Invincible && state.action != PlayerState.Action.PUSHING)
                    {
                        fallbackDir = posInfo.Position - cm.First.GetCenter();
                        fallbackDir.Z = 0;
                        fallbackDir.Normalize();

                        if (Math.Abs(fallbackDir.X) > Math.Abs(fallbackDir.Y))
                        {
                            fallbackDir.Y = 0;
                        }
                        else
                        {
                            fallbackDir.X = 0;
                        }

                        fallbackDir.Normalize();
                    }
                }
                else
                {
                    bounds.ResolveCollision(cm.First);
                }
            }
        }
        #endregion

        /// <summary>
        /// Hack job, keeps updating every frame
        /// </summary>
        /// <param name="time"></param>
        public override void Update(GameTime time)
        {
            // Everything in this block is frozen while paused. Only stateElapsed below may still
            // advance, and only for end-of-level sequences.
            if (!AIEngine.Paused)
            {
                #region Invincibility
                // The invincibility timer and knockback do not run while the player is dying or
                // dead.
                if (health.Invincible && state.action != PlayerState.Action.DEAD && state.action != PlayerState.Action.DYING)
                {
                    // The counter is 0 at the start of each invincibility period because it is
                    // reset when the period ends, so a GxPulsate is added then. The values 100 and
                    // 3000 are passed as given.
                    if (elapsedInvincible == 0)
                    {
                        GxPulsate p = new GxPulsate(gfx, 100, 3000);
                        entity.AddComponent(p);
                    }

                    // ElapsedGameTime.Milliseconds is the millisecond component of the TimeSpan,
                    // not TotalMilliseconds.
                    elapsedInvincible += time.ElapsedGameTime.Milliseconds;
                    if (elapsedInvincible < 125)
                    {
                        // Knockback is 8 units per frame while under 125 ms, so the distance
                        // depends on frame rate. At 16 ms frames the counter reads 16 through 112,
                        // which is 7 frames, or 56 units.
                        posInfo.Position += (fallbackDir) * 8;
                    }

                    // Ending the period clears the flag, and the zeroed counter lets the next
                    // period add a new pulsate.
                    if (elapsedInvincible > PlayerConstants.InvicibleDuration)
                    {
                        elapsedInvincible = 0;
                        health.Invincible = false;
                    }
                }
                #endregion
                #region Pushing

                if (pushing)
                {
                    // delta is last frame's progress, with early negative values clamped to 0. t
                    // is this frame's progress, clamped to [0,1]. The addition below moves the
                    // player by (t - delta) times (end - start), so other movement applied
                    // meanwhile is kept. For example, going from 200 to 216 ms gives delta 0.4 and
                    // t 0.432, a step of about 2.05 units.
                    float delta = MathHelper.Max(pushingElapsed / pushingDuration, 0f);
                    pushingElapsed += time.ElapsedGameTime.Milliseconds;
                    float t = pushingElapsed / pushingDuration;
                    // The final frame clamps t to 1 and clears pushing, so the steps add up to
                    // exactly end - start. The else branch then restores NONE and walking speed on
                    // the next frame.
                    if (t > 1f)
                    {
                        t = 1f;
                        pushing = false;
                    }
                    if (t < 0f)
                    {
                        t = 0f;
                    }
                    // The push state is set again every frame of the slide, so any change made to
                    // it since the last frame is overridden.
                    state.moveState = PlayerState.MoveState.MOVING;
                    state.action = PlayerState.Action.PUSHING;

                    Vector3 newPos = t * end + (1f - t) * start - (delta * end + (1f - delta) * start);
                    posInfo.Position += newPos;
                }
                else if (state.action == PlayerState.Action.PUSHING)
                {
                    // Also clears a PUSHING action left set while no push motion is running.
                    state.action = PlayerState.Action.NONE;
                    state.moveSpeedModifier = PlayerState.MoveSpeed.WALKING;
                }
                #endregion



                #region Block Carrying
                if (blockCarrying != null)
                {
                    // The ending sequences dispose the carried block's entity instead of throwing
                    // or dropping it.
                    if (state.action == PlayerState.Action.DYING || state.action == PlayerState.Action.DEAD
                        || state.action == PlayerState.Action.WINNING || state.action == PlayerState.Action.WON)
                    {
                        blockCarrying.GetEntity.Dispose = true;
                        blockCarrying = null;
                    }
                    else
                    {
                        // During PICK_UP the block stays put until DoStateChange switches to
                        // CARRYING. After that it is held 128 units (32 * 4) above the player, in
                        // negative Y, every unpaused frame.
                        if (state.action != PlayerState.Action.PICK_UP)
                        {
                            state.action = PlayerState.Action.CARRYING;
                            blockCarrying.Position = posInfo.Position + new Vector3(0, -32 * 4, 0);
                        }
                    }
                }
                #endregion
            }
            
            // The timer keeps running while paused only for the dying, winning and time-expired
            // phases, so those sequences finish even with the AI paused.
            if (!AIEngine.Paused || state.action == PlayerState.Action.DYING
                || state.action == PlayerState.Action.WINNING 
                || state.action == PlayerState.Action.TIME_EXPIRED_SEQUENCE
                || state.action == PlayerState.Action.DEAD
                || state.action == PlayerState.Action.WON
                || state.action == PlayerState.Action.TIME_EXPIRED)
            {
                stateElapsed += time.ElapsedGameTime.Milliseconds;
            }

            // DoStateChange runs every frame, paused or not. While paused, most actions cannot
            // time out because stateElapsed does not advance.
            DoStateChange();
        }

        /// <summary>
        /// This will do the next state change for the player when this is appropriate -
        /// The state (for example, not the action, but the animation itself) will update
        /// each time the frame does, since the animation only changes on certain changes
        /// Which is handled elsewhere (the graphics component)
        /// </summary>
        private void DoStateChange()
        {
            // Every action setter resets stateElapsed, so each branch measures the time spent in
            // the current action.
            if (state.action == PlayerState.Action.PICK_UP)
            {
                // Allow 400 ms for the pick up, then begin carrying
                if (stateElapsed > PlayerConstants.PickUpDuration)
                    state.action = PlayerState.Action.CARRYING;
            }
            else if (state.action == PlayerState.Action.THROW)
            {
                // Allow 400 ms for the throw, then return to normal
                if (stateElapsed > PlayerConstants.ThrowDuration)
                    state.action = PlayerState.Action.NONE;
            }
            else if (state.action == PlayerState.Action.SWAT)
            {
                // SWAT uses a literal 150 ms and an inclusive comparison, unlike the other
                // branches.
                if (stateElapsed >= 150f)
                {
                    state.action = PlayerState.Action.NONE;
                }
            }
            else if (state.action == PlayerState.Action.RECEIVE_ITEM)
            {
                if (stateElapsed > PlayerConstants.ItemObtainedDuration)
                    state.action = PlayerState.Action.NONE;
            }
            else if (state.action == PlayerState.Action.TIME_EXPIRED_SEQUENCE)
            {
                if (stateElapsed > 1500f)
                {
                    // stateElapsed is reset on the transition so that TIME_EXPIRED is timed from
                    // zero.
                    stateElapsed = 0f;
                    state.action = PlayerState.Action.TIME_EXPIRED;
                    state.moveState = PlayerState.MoveState.STANDING;
                }
            }
            else if (state.action == PlayerState.Action.TIME_EXPIRED)
            {
                // The action stays TIME_EXPIRED, so a new MsgTimeExpired is added on each call
                // once the duration has passed.
                if (stateElapsed > PlayerConstants.TimeExpriedDuration)
                {
                    MsgTimeExpired m = new MsgTimeExpired();
                    GameController.AddMessage(m);
                }
            }
            else if (state.action == PlayerState.Action.DYING)
            {
                if (stateElapsed > PlayerConstants.DyingDuration)
                {
                    // stateElapsed is reset so that the DEAD duration is timed from the start of
                    // that action.
                    stateElapsed = 0f;
                    state.action = PlayerState.Action.DEAD;
                    state.moveState = PlayerState.MoveState.STANDING;
                }
            }
            else if (state.action == PlayerState.Action.DEAD)
            {
                // The action stays DEAD, so a new MsgPlayerDead is added on each call once the
                // duration has passed.
                if (stateElapsed > PlayerConstants.DeadDuration)
                {
                    MsgPlayerDead m = new MsgPlayerDead();
                    GameController.AddMessage(m);
                }
            }
            else if (state.action == PlayerState.Action.WINNING)
            {
                if (stateElapsed > PlayerConstants.WinningDuration)
                {
                    // stateElapsed is reset on the transition to WON. The WON branch below does
                    // not read it.
                    stateElapsed = 0f;
                    state.action = PlayerState.Action.WON;
                    state.moveState = PlayerState.MoveState.STANDING;
                }
            }
            else if (state.action == PlayerState.Action.WON)
            {
                // Sets WON and STANDING again on every call, keeping the player still.
                state.action = PlayerState.Action.WON;
                state.moveState = PlayerState.MoveState.STANDING;
            }

            // Remove pushing state, at end of push cycle
            if (state.moveState == PlayerState.MoveState.STANDING && state.action == PlayerState.Action.PUSHING)
            {
                state.action = PlayerState.Action.NONE;
                state.moveSpeedModifier = PlayerState.MoveSpeed.WALKING;
            }
        }
    }
}
