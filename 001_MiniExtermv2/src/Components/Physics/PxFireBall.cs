using System.Linq;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.Physics;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Physics
{
    /// <summary>
    /// A projectile sphere that moves and takes part in collision checks, but can't be pushed or
    /// carried.
    /// </summary>
    public class PxFireBall : PxStaticSphere
    {
 
        Entity entity;
        IPhysicsComponent sender;

        public PxFireBall(Entity entity, PositionInformationComponent posInfo, BoundingSphere sphere, IPhysicsComponent sender)
            :base(posInfo, sphere) 
        {
            // These flags are set after the PxStaticSphere constructor has run, so they override
            // whatever the base class assigned.
            this.carryable = false;
            this.collideable = true;
            this.moveable = true;
            this.objType = PXObjectType.Projectile;
            this.pushable = false;
            this.entity = entity;
            this.sender = sender;
        }
        public override void Register()
        {
            //add Self to Physics Engine
            base.Register();
        }

        public override void UnRegister()
        {
            //remove Self from Physics Engine
            base.UnRegister();
        }

        /// <summary>
        /// Checks whether the specified object collides with the fireball
        /// </summary>
        /// <param name="c">
        /// The game object being checked.
        /// </param>
        /// <returns>
        /// True if the objects collide.
        /// </returns>
        public override bool CollidesWith(IPhysicsComponent c)
        {
            return base.CollidesWith(c);
        }

        /// <summary>
        /// Left empty, so the fireball itself does nothing when a collision is resolved against it.
        /// </summary>
        public override void ResolveCollision(IPhysicsComponent iPhysicsComponent)
        {
        }
    }
}
