/*
 * A sphere of radius 40 that follows its position component plus an offset and records overlaps
 * instead of blocking them. Its carryable, pushable, moveable and collideable flags are all false,
 * and CollidesWith returns false. An overlap latches Hit to true, and each overlapping SmallNpc or
 * BigNpc is stored once in a five-slot Target array.
 */
using System;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.GameController;
using Microsoft.Xna.Framework;
using System.Linq;

namespace MiniExterm_v2.Components.Physics
{
    public class PxSwatSphere : IPhysicsComponent
    {
        private BoundingSphereContainer container;
        public Vector3 offset;
        
        public IPhysicsComponent[] Target { get; set; } ////Linq's contains will be used to keep this unique
        public bool Hit { get; set; }
        /// <summary>
        /// numTarget is the index of the next slot to fill. It wraps to 0 after slot 4, so a sixth
        /// distinct NPC overwrites slot 0.
        /// </summary>
        public int numTarget { get; set; } ////Points to the next slot to fill

        public PxSwatSphere(PositionInformationComponent posInfo)
            : base(posInfo, false, PXType.Sphere)
        {
            carryable = false;
            pushable = false;
            moveable = false;
            collideable = false;
            objType = PXObjectType.DetectionTrigger;

            container = new BoundingSphereContainer();
            container.Bounds = new BoundingSphere(posInfo.Position, 40);
            offset = Vector3.Zero;

            Target = new IPhysicsComponent[5];
            numTarget = 0; 
        }

        public override object GetBounds()
        {
            // Only X and Y follow the position plus offset; Z keeps the value set in the
            // constructor.
            container.bounds.Center.X = offset.X + positionInformation.Position.X;
            container.bounds.Center.Y = offset.Y + positionInformation.Position.Y;
            return container;
        }

        public override Vector3 GetCenter()
        {
            return offset + positionInformation.Position;
        }

        public override void Update(Microsoft.Xna.Framework.GameTime time)
        {
        }

        public override bool CollidesWith(IPhysicsComponent c)
        {
            Boolean collide = false;
            // Bounds types other than Box and Sphere leave collide false, so nothing is recorded
            // for them.
            if (c.PxType == PXType.Box)
            {
                collide = ((BoundingSphereContainer)(GetBounds())).bounds.Intersects(((BoundingBoxContainer)(c.GetBounds())).bounds);
            }
            else if (c.PxType == PXType.Sphere)
            {
                collide = ((BoundingSphereContainer)(GetBounds())).bounds.Intersects(((BoundingSphereContainer)(c.GetBounds())).bounds);
            }
           
            if(collide)
            {
                // Nothing in this class clears Hit, so it stays true after the first overlap.
                Hit = Hit || collide; ////If there's a collision, the value should be true until the message is processed. This will then get set to true again if it collides with another target before Attackcomponent process the update
                if(c.ObjType == PXObjectType.SmallNpc || c.ObjType == PXObjectType.BigNpc)
                {
                    // Contains keeps a component from filling a second slot while it is still in
                    // the array.
                    if(!Target.Contains(c))
                    {
                        Target[numTarget] = c;
                        numTarget++;
                        if(numTarget >= Target.Length)
                        {
                            numTarget = 0;
                        }
                    }
                }
            }
            // Reports no collision to the caller even when the spheres overlap; the hit shows only
            // through Hit and Target.
            return false;
        }

        public override void ResolveCollision(IPhysicsComponent iPhysicsComponent)
        {
        }

        public override void ProcessMessage(IMessage message)
        {
        }        
    }
}
