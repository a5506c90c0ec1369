/*
 * Drives the player's swat attack hitbox. A swat event resets the state and arms the attack; over
 * the next 250 ms of game time Update moves a collision sphere through five 50 ms positions chosen
 * by the player's facing direction. Any bodies the sphere reports are each sent one swat damage
 * message, with already-hit bodies remembered so one swing damages each target once. After the
 * last window the sphere returns to its resting offset and the attack disarms. The sphere is owned
 * here: registered in the constructor and unregistered with this component.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;

using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.GameController.Messages;

using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Components.NPC;
using MiniExterm_v2.Components.Player;

namespace MiniExterm_v2.Components.Player
{
    public class PlayerSwatAi : IAiComponent
    {
        private PlayerState state;
        private PositionInformationComponent posInfo;
        private int elapsed;
        private bool triggered;
        /// <summary>
        /// Small ring of bodies already damaged during the current swing; it is cleared each time a
        /// swat event arrives.
        /// </summary>
        private IPhysicsComponent[] hitNpcs;
        /// <summary>
        /// Index of the most recently written slot in hitNpcs, not a running total; it wraps back
        /// to zero.
        /// </summary>
        private int npcsHit;
        /// <summary>
        /// Length in milliseconds of each of the five sphere positions, so a full swing lasts 5 ×
        /// 50 = 250 ms.
        /// </summary>
        private int interval;

        /// <summary>
        /// Collision sphere following posInfo, displaced by offset; it sets Hit and fills Target
        /// when it overlaps bodies.
        /// </summary>
        private PxSwatSphere sphere;

        public PlayerSwatAi(PlayerState state, PositionInformationComponent posInfo)
        {
            this.state = state;
            this.posInfo = posInfo;
            hitNpcs = new IPhysicsComponent[5];
            npcsHit = 0;
            interval = 50;

            sphere = new PxSwatSphere(posInfo);
            // Resting offset; the swing returns the sphere here when it finishes.
            sphere.offset = new Vector3(0, -40, 0);
            sphere.Register();
        }

        public override void Register()
        {
            //Register with the message router for events and physics
            base.Register();

            GameController.RegisterComponent(this, MESSAGE_GROUP.EVENTS);
            // Both groups are needed: EVENTS delivers the swat start, and PHYSICS keeps this
            // component in the collision message flow.
            GameController.RegisterComponent(this, MESSAGE_GROUP.PHYSICS);
        }

        public override void UnRegister()
        {
            base.UnRegister();

            GameController.UnRegister(this);
            sphere.UnRegister();
        }

        public override void Update(GameTime time)
        {
            // Time is only accumulated while a swing is armed, so elapsed measures time since the
            // last swat event.
            if (triggered)
            {
                elapsed += time.ElapsedGameTime.Milliseconds;

                // Stays null when elapsed falls on an exact boundary such as 0, 50 or 100, and the
                // sphere then keeps its previous offset for that frame.
                Vector3? offset = null;

                // Each band below picks one sweep position per facing direction; the five bands
                // trace the arc of the swing around the player.
                if (elapsed > 0 && elapsed < interval)
                {
                    switch (state.direction)
                    {
                        case PlayerState.MoveDirection.LEFT :
                            offset = new Vector3(10, -179, 0);
                            break;

                        case PlayerState.MoveDirection.RIGHT :
                            offset = new Vector3(15, 42, 0);
                            break;

                        case PlayerState.MoveDirection.DOWN :
                            offset = new Vector3(-94, -50, 0);
                            break;

                        case PlayerState.MoveDirection.UP :
                            offset = new Vector3(99, -50, 0);
                            break;
                    }
                }
                else if (elapsed > interval && elapsed < interval * 2)
                {
                    switch (state.direction)
                    {
                        case PlayerState.MoveDirection.LEFT :
                            offset = new Vector3(-85, -141, 0);
                            break;

                        case PlayerState.MoveDirection.RIGHT :
                            offset = new Vector3(82, 21, 0);
                            break;

                        case PlayerState.MoveDirection.DOWN :
                            offset = new Vector3(-62, 19, 0);
                            break;

                        case PlayerState.MoveDirection.UP :
                            offset = new Vector3(90, -150, 0);
                            break;
                    }
                }
                else if (elapsed > interval * 2 && elapsed < interval * 3)
                {
                    switch (state.direction)
                    {
                        case PlayerState.MoveDirection.LEFT:
                            offset = new Vector3(-100, -51, 0);
                            break;

                        case PlayerState.MoveDirection.RIGHT:
                            offset = new Vector3(100, -51, 0);
                            break;

                        case PlayerState.MoveDirection.DOWN:
                            offset = new Vector3(13, 34, 0);
                            break;

                        case PlayerState.MoveDirection.UP:
                            offset = new Vector3(-13, -184, 0);
                            break;
                    }
                }
                else if (elapsed > interval*3 && elapsed < interval*4)
                {
                    switch (state.direction)
                    {
                        case PlayerState.MoveDirection.LEFT:
                            offset = new Vector3(-62, 21, 0);
                            break;

                        case PlayerState.MoveDirection.RIGHT:
                            offset = new Vector3(85, -141, 0);
                            break;

                        case PlayerState.MoveDirection.DOWN:
                            offset = new Vector3(90, 0, 0);
                            break;

                        case PlayerState.MoveDirection.UP:
                            offset = new Vector3(-87, -125, 0);
                            break;
                    }
                }

                else if (elapsed > interval * 4 && elapsed < interval * 5)
                {
                    switch (state.direction)
                    {
                        case PlayerState.MoveDirection.LEFT:
                            offset = new Vector3(15, 42, 0);
                            break;

                        case PlayerState.MoveDirection.RIGHT:
                            offset = new Vector3(10, -179, 0);
                            break;

                        case PlayerState.MoveDirection.DOWN:
                            offset = new Vector3(99, -60, 0);
                            break;

                        case PlayerState.MoveDirection.UP:
                            offset = new Vector3(-100, -50, 0);
                            break;
                    }
                }

                // An unmatched direction also leaves offset null, so only a recognised facing
                // moves the sphere.
                if (offset != null)
                {
                    sphere.offset = (Vector3)offset;
                }

                if (sphere.Hit)
                {
                    // Cleared first so the sphere can report new overlaps on later frames.
                    sphere.Hit = false;
                    for (int i = 0; i < sphere.numTarget; i++)
                    {
                        IPhysicsComponent obj = sphere.Target[i];

                        // Targets are packed from index zero, so the first empty slot ends the
                        // list even if numTarget is larger.
                        if (obj == null)
                            break;

                        // Prevents a body that stays inside the sphere across several frames from
                        // taking damage more than once per swing.
                        if (!hitNpcs.Contains(obj))
                        {
                            // The index advances before writing, so the first target of a swing
                            // lands in slot 1 and slot 0 is used only after wrapping past slot 4.
                            // With more than five distinct targets the oldest entries are
                            // overwritten and could be hit again.
                            npcsHit++;

                            if (npcsHit >= hitNpcs.Length)
                                npcsHit = 0;

                            hitNpcs[npcsHit] = obj;

                            //send damage message
                            MsgSwatDamage msg = new MsgSwatDamage(posInfo.Position, obj);
                            GameController.AddMessage(msg);
                        }

                        // Each processed slot is emptied so the sphere starts its next report from
                        // a clean list.
                        sphere.Target[i] = null;
                    }

                    sphere.numTarget = 0;
                }

                // Past 250 ms the swing ends: the sphere goes back to rest and further updates do
                // nothing until the next swat event.
                if (elapsed > interval * 5)
                {
                    triggered = false;
                    sphere.offset = new Vector3(0, -40, 0);
                }
            }
        }

        public override Vector3 GetPosition()
        {
            return posInfo.Position;
        }

        public override void ProcessMessage(IMessage message)
        {
            // A new swat event restarts the swing even if the previous one has not finished, and
            // forgets who was hit before.
            if (message.Group == MESSAGE_GROUP.EVENTS && message.Type == MESSAGE_TYPE.SWAT_EVENT) //swat anim started
            {
                elapsed = 0;
                triggered = true;
                npcsHit = 0;
                for (int i = 0; i < hitNpcs.Length; i++)
                {
                    hitNpcs[i] = null;
                }
            }
        }
    }
}
