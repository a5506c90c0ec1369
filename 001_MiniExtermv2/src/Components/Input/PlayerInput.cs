/*
 * Turns raw input messages into player movement and player actions. ProcessMessage, which receives
 * the INPUT group, adds each message's stick movement into moveDelta and handles button presses:
 * pause, interacting with nearby objects, throwing, swatting and cycling the selected item.
 * Actions are not performed here; they are posted as messages through GameController. Update then
 * applies the accumulated movement once per frame, sets facing and move state in the shared
 * PlayerState, and clears moveDelta. CorrectOrientation gates interactions on both distance and
 * facing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Components.Player;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Subsystems;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.AI;

namespace MiniExterm_v2.Components.Input
{
    public class PlayerInput : IAiComponent
    {
        PositionInformationComponent posInfo;
        PlayerState state;
        /// <summary>
        /// Movement summed from every raw input message received since the last Update.
        /// </summary>
        Vector2 moveDelta;
        IPhysicsComponent bounds;

        public PlayerInput(IPhysicsComponent bounds, PositionInformationComponent posInfo, PlayerState state)
        {
            this.posInfo = posInfo;
            this.state = state;
            this.bounds = bounds;
        }
        public override Vector3 GetPosition()
        {
            return posInfo.Position;
        }

        public override void Update(GameTime time)
        {
            // Movement is frozen during these actions. moveDelta is still cleared below, so input
            // received meanwhile is discarded rather than saved for later.
            if (state.action != PlayerState.Action.PICK_UP
                && state.action != PlayerState.Action.THROW
                && state.action != PlayerState.Action.SWAT
                && state.action != PlayerState.Action.DYING
                && state.action != PlayerState.Action.DEAD
                && state.action != PlayerState.Action.TIME_EXPIRED
                && state.action != PlayerState.Action.TIME_EXPIRED_SEQUENCE
                )
            {
                if (moveDelta.Length() > 0f)
                {
                    // Normalizing makes speed independent of how far the stick is pushed and of
                    // direction, so diagonals are not faster. The step is then moveSpeedModifier
                    // per second: with a modifier of 300 and a 16 ms frame, the player moves 300 *
                    // 16 / 1000 = 4.8 units.
                    moveDelta.Normalize();
                    moveDelta = moveDelta * state.moveSpeedModifier * (float)time.ElapsedGameTime.Milliseconds / 1000f;
                    this.posInfo.Position += new Vector3(moveDelta, 0f);

                    // The dominant axis picks the facing; when |X| equals |Y| the vertical branch
                    // wins. Positive Y counts as DOWN.
                    if (Math.Abs(moveDelta.X) > Math.Abs(moveDelta.Y))
                    {
                        if (moveDelta.X > 0f)
                        {
                            state.direction = PlayerState.MoveDirection.RIGHT;
                        }
                        else
                        {
                            state.direction = PlayerState.MoveDirection.LEFT;
                        }
                    }
                    else
                    {
                        if (moveDelta.Y > 0f)
                        {
                            state.direction = PlayerState.MoveDirection.DOWN;
                        }
                        else
                        {
                            state.direction = PlayerState.MoveDirection.UP;
                        }
                    }
                    state.moveState = PlayerState.MoveState.MOVING;
                }
                else
                {
                    state.moveState = PlayerState.MoveState.STANDING;
                }
            }
            // Cleared every frame, even when movement was blocked, so the next frame starts
            // accumulating from zero.
            moveDelta.X = 0;
            moveDelta.Y = 0;
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Type == MESSAGE_TYPE.INPUT_RAW)
            {
                InputEngine.RawInputMessage m = message as InputEngine.RawInputMessage;
                if (m != null)
                {
                    // Pause takes precedence: when it is pressed, the rest of the message,
                    // including movement, is skipped. PAUSE_GAME is only posted while the AI
                    // engine is not already paused.
                    if ((m.states[CONTROLS.PAUSE] & (int)InputEngine.PressType.Apressed) > 0)
                    {
                        if (!AIEngine.Paused)
                        {
                            IMessage paused = new IMessage(MESSAGE_GROUP.SYSTEM, MESSAGE_TYPE.PAUSE_GAME);
                            GameController.AddMessage(paused);
                        }
                    }
                    else if (state.action != PlayerState.Action.PUSHING &&
                        state.action != PlayerState.Action.RECEIVE_ITEM &&
                        !AIEngine.Paused)
                    {
                        if ((m.states[CONTROLS.A] & (int)InputEngine.PressType.Apressed) > 0)
                        {
                            // An idle player with the hand selected searches for the nearest
                            // locked door, cookie jar or throwable block within 250 units.
                            if (state.action == PlayerState.Action.NONE && state.selected == PlayerState.SelectedAction.HAND)
                            {
                                //determine if within range of an object that can be interacted with
                                List<PXObjectType> types = new List<PXObjectType>{
                                   PXObjectType.DoorLocked,
                                   PXObjectType.CookieJar,
                                   PXObjectType.ThrowableBlock
                               };
                                IPhysicsComponent obj = PhysicsEngine.GetNearest(bounds, 250f, types);
                                if (obj != null)
                                {
                                    // Carryable objects are picked up within a 95 to 120 band,
                                    // jars open within 90 to 120, and doors within 100 to 192.
                                    // Each band is checked by CorrectOrientation, and out-of-band
                                    // presses do nothing.
                                    if (obj.IsCarryable)
                                    {
                                        this.PickUpObject(obj);
                                    }
                                    else
                                    {
                                        if (obj.ObjType == PXObjectType.CookieJar)
                                        {
                                            if (CorrectOrientation(obj, 90f, 120f))
                                            {
                                                MsgOpenItemJar ms = new MsgOpenItemJar(obj, bounds);
                                                GameController.AddMessage(ms);
                                            }
                                        }
                                        else if (obj.ObjType == PXObjectType.DoorLocked)
                                        {
                                            this.OpenDoor(obj);
                                        }
                                    }
                                }
                            }
                            else if (state.action == PlayerState.Action.CARRYING)
                            {
                                MsgThrow ms = new MsgThrow();
                                GameController.AddMessage(ms);
                            }
                            else if (state.selected == PlayerState.SelectedAction.SWAT)
                            {
                                IMessage msg = new IMessage(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.SWAT_EVENT);
                                GameController.AddMessage(msg);
                            }
                        }
                        if ((m.states[CONTROLS.DPAD_LEFT] & (int)InputEngine.PressType.Apressed) > 0)
                        {
                            // Stepping left stops at HAND and does not check the progress flags.
                            if (state.selected > PlayerState.SelectedAction.HAND)
                            {
                                state.selected--;
                            }
                        }
                        if ((m.states[CONTROLS.DPAD_RIGHT] & (int)InputEngine.PressType.Apressed) > 0)
                        {
                            // Stepping right stops at SPRAY. If the newly selected item is not yet
                            // enabled, the selection steps back one, so from SWAT with bombs
                            // disabled it goes to BOMB and returns to SWAT. A disabled item
                            // therefore blocks every item after it.
                            if (state.selected < PlayerState.SelectedAction.SPRAY)
                            {
                                state.selected++;
                            }
                            switch (state.selected)
                            {
                                case PlayerState.SelectedAction.BAIT:
                                    if (!State.PlayerProgressState.BaitEnabled)
                                    {
                                        state.selected--;
                                    }
                                    break;
                                case PlayerState.SelectedAction.SWAT:
                                    if (!State.PlayerProgressState.SwatEnabled)
                                    {
                                        state.selected--;
                                    }
                                    break;
                                case PlayerState.SelectedAction.BOMB:
                                    if (!State.PlayerProgressState.BombEnabled)
                                    {
                                        state.selected--;
                                    }
                                    break;
                                case PlayerState.SelectedAction.SPRAY:
                                    if (!State.PlayerProgressState.SprayEnabled)
                                    {
                                        state.selected--;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        // Summed across messages and normalized later in Update, so two messages
                        // in one frame do not double the speed.
                        this.moveDelta += m.movement;
                    }
                }
            }
        }
        /// <summary>
        /// Checks if the object is within a specified range and the player faces it.
        /// </summary>
        /// <param name="pc">
        /// The target object being checked
        /// </param>
        /// <param name="min">
        /// The minimum distance between the player and the target object
        /// </param>
        /// <param name="max">
        /// The maximum distance between the player and the target object
        /// </param>
        /// <returns>
        /// True if player orientation and distance is correct
        /// </returns>
        private bool CorrectOrientation(IPhysicsComponent pc, float min, float max)
        {
            // The vector points from the object to the player, so a positive X means the object
            // lies to the player's left and the player must face LEFT. Likewise a positive Y
            // requires UP. Example: player center (200, 100) and object (100, 100) give delta
            // (100, 0), length 100, which is inside 95 to 120 and needs LEFT. Both bounds are
            // exclusive.
            Vector3 delta = this.bounds.GetCenter() - pc.GetCenter();
            // Depth is ignored so only the on-screen distance counts.
            delta.Z = 0;
            Single scalar = delta.Length();
            if (scalar > min && scalar < max)
            {
                if (Math.Abs(delta.X) > Math.Abs(delta.Y))
                {
                    if (delta.X > 0)
                    {
                        if (this.state.direction == PlayerState.MoveDirection.LEFT)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (this.state.direction == PlayerState.MoveDirection.RIGHT)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (delta.Y > 0)
                    {
                        if (this.state.direction == PlayerState.MoveDirection.UP)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (this.state.direction == PlayerState.MoveDirection.DOWN)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private void PickUpObject(IPhysicsComponent pc)
        {
            if (CorrectOrientation(pc, 95f, 120f))
            {
                // The pick-up request carries the object cast to PxCarryableBlock.
                PxCarryableBlock to = pc as PxCarryableBlock;
                MsgPickUp pickUp = new MsgPickUp(to);
                GameController.AddMessage(pickUp);
            }
        }
        private void OpenDoor(IPhysicsComponent pc)
        {
            if (CorrectOrientation(pc, 100f, 192f))
            {
                Subsystems.GameController.Messages.MsgDoorOpenAttempt msg = new Subsystems.GameController.Messages.MsgDoorOpenAttempt(pc);
                GameController.AddMessage(msg);
            }
        }

        public override void Register()
        {
            // Joining the INPUT group is what routes INPUT_RAW messages to ProcessMessage.
            GameController.RegisterComponent(this, MESSAGE_GROUP.INPUT);
            base.Register();
        }
        public override void UnRegister()
        {
            GameController.UnRegister(this);
            base.UnRegister();
        }

    }
}
