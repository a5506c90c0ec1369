/*
 * Slides a block in a straight line over half a second when a push event names its own physics
 * body, and cuts the slide short if the block hits something that can't move. ProcessMessage
 * records where the slide starts and ends and resets the timer. Update, run each frame, then moves
 * the shared position component between those two points. Register subscribes the block to both
 * the event group and the physics group, which is how both kinds of message reach it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Physics;

namespace MiniExterm_v2.Components.AI
{
    public class PushableBlockAi : IAiComponent
    {

        private Vector3 start;
        private Vector3 end;
        private PositionInformationComponent posInfo;
        private IPhysicsComponent bounds;
        private bool beingPushed;
        /// <summary>
        /// Each push sets this to 500. It is compared with elapsed, which grows by whole
        /// milliseconds of game time.
        /// </summary>
        private float duration;  //Should be in ms, please, or it will act funny.
        private float elapsed;

        public PushableBlockAi(PositionInformationComponent posInfo, IPhysicsComponent bounds)
        {
            this.posInfo = posInfo;
            this.beingPushed = false;
            this.bounds = bounds;
        }

        public override Vector3 GetPosition()
        {
            return posInfo.Position;
        }

        /// Register, UnRegister, ProcessMessage, and Update are overrides from the base IComponent

        /// <summary> register anything that needs to be registered. 
        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.EVENTS);
            GameController.RegisterComponent(this, MESSAGE_GROUP.PHYSICS);
        }

        /// <summary> Unregister anything that needs it, and do clean up
        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        /// <summary> Move the block towards its target while it is being pushed.
        public override void Update(GameTime time)
        {
            // When no push is active, the position is never touched here, so other code can place
            // the block freely.
            if (beingPushed == true)
            {
                elapsed += time.ElapsedGameTime.Milliseconds;
                // This is the fraction of the slide done so far. For example, 250 ms into a 500 ms
                // push gives c = 0.5.
                float c = elapsed / duration;
                if (c > 1)
                {
                    c = 1;
                    // Clamping to 1 ends the slide exactly on end, even if the last frame overshot
                    // the time.
                    beingPushed = false;
                }
                else if (c < 0)
                {
                    c = 0;
                }
                // Linear interpolation: c = 0 gives start and c = 1 gives end, so c = 0.5 places
                // the block halfway.
                posInfo.Position = c * end + (1 - c) * start;
            }
        }

        /// <summary> Recieve a message from the controller to change something's state or position.
        public override void ProcessMessage(IMessage message)
        {
            if (message.Group == MESSAGE_GROUP.EVENTS)
            {
                if (message.Type == MESSAGE_TYPE.BLOCK_PUSH_EVENT)
                {
                    MsgBlockPush m = message as MsgBlockPush;
                    // This compares references, so only a push aimed at this block's own physics
                    // component is handled.
                    if (m.Block == bounds)
                    {
                        // Start is taken from the current position, so a push that arrives
                        // mid-slide begins from where the block is now.
                        start = posInfo.Position;
                        switch(m.Direction)
                        {
                            case MsgBlockPush.MoveDirection.UP:
                                // Negative Y is up, so Y grows downward on screen.
                                end = start + new Vector3(0, -m.Distance, 0);
                                break;
                            case MsgBlockPush.MoveDirection.DOWN:
                                end = start + new Vector3(0, m.Distance, 0);
                                break;
                            case MsgBlockPush.MoveDirection.LEFT:
                                end = start + new Vector3(-m.Distance, 0, 0);
                                break;
                            case MsgBlockPush.MoveDirection.RIGHT:
                                end = start + new Vector3(m.Distance, 0, 0);
                                break;                                
                        }
                        beingPushed = true;
                        duration = 500;
                        // Resetting elapsed restarts the full 500 ms for every new push.
                        elapsed = 0;
                    }
                }
            }
            else if (message.Group == MESSAGE_GROUP.PHYSICS)
            {
                if(message.Type == MESSAGE_TYPE.COLLISION_EVENT )
                {
                    MsgCollision c = message as MsgCollision;
                    // The block can be either member of the collision pair, so the two branches
                    // mirror each other.
                    if(c.First == bounds)
                    {
                        // Moveable objects and projectiles never stop a slide.
                        if(c.Second.IsMoveable == false && c.Second.ObjType != PXObjectType.Projectile)
                        {
                            if(c.Second.ObjType == PXObjectType.SmallNpc && beingPushed == false)
                            {
                                return;
                            }
                            else
                            {
                                // While idle, the block ignores every collision here. During a
                                // push, it resolves against the obstacle and clears beingPushed,
                                // so Update stops short of end.
                                if (beingPushed == false)
                                {
                                    return;
                                }
                                else
                                {
                                    bounds.ResolveCollision(c.Second);
                                    beingPushed = false;
                                }
                            }
                        }
                    }
                    else if(c.Second == bounds)
                    {
                        // Same rule as above, with the block as the second object.
                        if (c.First.IsMoveable == false && c.First.ObjType != PXObjectType.Projectile)
                        {
                            if (c.First.ObjType == PXObjectType.SmallNpc && beingPushed == false)
                            {
                                return;
                            }
                            else
                            {
                                if (beingPushed == false)
                                {
                                    return;
                                }
                                else
                                {
                                    bounds.ResolveCollision(c.First);
                                    beingPushed = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        
    }
}
