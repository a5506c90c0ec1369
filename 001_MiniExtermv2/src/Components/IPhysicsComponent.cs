/*
 * Abstract base for collision shapes: each subclass supplies its bounds, center, overlap test and
 * response, while this class holds the shared position object, the behaviour flags and
 * registration with the physics engine. Position is read through a PositionInformationComponent
 * passed in, so when a shape moves itself it writes straight into that shared object. ClosestPoint
 * and CollisionInfo give subclasses a sphere-against-box test in the XY plane that ignores Z;
 * CollisionInfo calls ClosestPoint and then compares the distance with the sphere radius.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Physics;
#endregion

namespace MiniExterm_v2.Components
{
    /// <summary>
    /// Handles collision
    /// </summary>
    public abstract class IPhysicsComponent : IComponent, IPositional
    {
        protected PositionInformationComponent positionInformation;
        protected bool moveable;
        protected bool pushable;
        protected bool carryable;
        protected bool collideable;
        protected PXType type;
        protected PXObjectType objType;

        /// <returns>A bounding object that will keep the bounds for the entire collidable object</returns>
        public abstract object GetBounds();
        public abstract Vector3 GetCenter();
        public abstract void Update(GameTime time);
        public abstract bool CollidesWith(IPhysicsComponent c);
        public abstract void ResolveCollision(IPhysicsComponent iPhysicsComponent);

        /// <summary>
        /// Starts every shape as collideable with no object type; pushable and carryable stay false
        /// unless a subclass sets them.
        /// </summary>
        public IPhysicsComponent(PositionInformationComponent positionInformation, bool moveable, PXType type)
            : base()
        {
            this.positionInformation = positionInformation;
            this.moveable = moveable;
            this.type = type;
            objType = PXObjectType.NONE;
            collideable = true;
        }

        

#region Held Information
        public bool IsMoveable
        {
            get { return moveable; }
        }
        public bool IsPushable
        {
            get { return pushable; }
        }
        public bool IsCarryable
        {
            get { return carryable; }
        }
        public PXType PxType
        {
            get { return type; }
        }
        public PXObjectType ObjType
        {
            get { return objType; }
            set { objType = value; }
        }
#endregion

#region Registration
        public override void Register()
        {
            base.Register();

            PhysicsEngine.RegisterComponenet(this);
        }
        public override void UnRegister()
        {
            base.UnRegister();

            PhysicsEngine.UnRegisterComponent(this);
        }
#endregion

        /// <summary>
        /// Reports the center of the bounds rather than the raw position, so any offset built into
        /// the bounds is included.
        /// </summary>
        public Vector3 GetPosition()
        {
            return GetCenter();
        }
        /// <summary>
        /// Returns the box point nearest the sphere center in XY, measured from the box midpoint:
        /// the center's offset is clamped to the half extents on each axis. Example: box
        /// (0,0)-(10,4) has midpoint (5,2) and half extents (5,2); a center at (12,3) gives offset
        /// (7,1), clamped to (5,1).
        /// </summary>
        protected Vector2 ClosestPoint(BoundingSphere sphere, BoundingBox box)
        {
            Vector2 cp = new Vector2();

            Vector2 midpoint = new Vector2(
                (box.Min.X + box.Max.X) / 2, (box.Min.Y + box.Max.Y) / 2);

            Vector2 dim = new Vector2(Math.Abs(box.Max.X - box.Min.X), Math.Abs(box.Max.Y - box.Min.Y));

            Vector2 dir = new Vector2(sphere.Center.X, sphere.Center.Y) - midpoint;

            if (dir.X < -dim.X / 2)
                cp.X = -dim.X / 2;
            else if (dir.X > dim.X / 2)
                cp.X = dim.X / 2;
            else
                cp.X = dir.X;

            if (dir.Y < -dim.Y / 2)
                cp.Y = -dim.Y / 2;
            else if (dir.Y > dim.Y / 2)
                cp.Y = dim.Y / 2;
            else
                cp.Y = dir.Y;

            return cp;
        }
        /// <summary>
        /// Both outputs are zero when the sphere does not reach the box. Otherwise collisionDir
        /// runs from the nearest box point to the sphere center, and point is that nearest point
        /// measured from the box midpoint. Continuing the example, offset (7,1) minus (5,1) gives
        /// (2,0) with length 2, so any radius of 2 or more reports a hit.
        /// </summary>
        protected void CollisionInfo(BoundingSphere sphere, BoundingBox box, out Vector2 collisionDir, out Vector2 point)
        {
            //generate closest point
            Vector2 cp = ClosestPoint(sphere, box);

            //calc distance
            Vector2 midpoint = new Vector2(
                (box.Min.X + box.Max.X) / 2, (box.Min.Y + box.Max.Y) / 2);

            Vector2 dir = new Vector2(sphere.Center.X, sphere.Center.Y) - midpoint;
            Vector2 diff = new Vector2(dir.X - cp.X, dir.Y - cp.Y);
            // A distance exactly equal to the radius still counts as a hit.
            float dist = diff.Length();

            //check hit
            if (dist <= sphere.Radius)
            {
                collisionDir = diff;
                point = cp;
                return;
            }
            collisionDir = new Vector2();
            point = new Vector2();
        }

        /// <summary>
        /// Set to true by the constructor; subclasses may clear it.
        /// </summary>
        public bool IsCollideable
        {
            get { return this.collideable; }
            set { this.collideable = value; }
        }
    }
}
