#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.AI;
#endregion

namespace MiniExterm_v2.Components.Physics
{
    /// <summary>
    /// Represents a static, <see cref="IPhysicsComponent">unmoving</see> and <see cref="IPhysicsComponent.IsPushable">unpushable</see>
    /// <see cref="PXType.Sphere">sphere</see> <see cref="IPhysicsComponent">physics component</see>.
    /// </summary>
    public class PxStaticSphere : IPhysicsComponent
    {
        /// <summary>
        /// Stores the bounds of the sphere.
        /// </summary>
        private BoundingSphereContainer container;
        /// <summary>
        /// The offset of the sphere from the object's center.
        /// </summary>
        private Vector3 offset;

        /// <summary>
        /// Instantiates a static sphere physics component with the information given.
        /// </summary>
        /// <param name="posInfo">The object's center.</param>
        /// <param name="s">The bounds of the sphere.</param>
        public PxStaticSphere(PositionInformationComponent posInfo, BoundingSphere s)
            : base(posInfo, false, PXType.Sphere)
        {
            carryable = false;
            pushable = false;
            container = new BoundingSphereContainer();
            container.Bounds = s;
            // The initial center of s is kept as an offset from the position. The container's
            // center is overwritten in GetBounds.
            offset = s.Center;
        }

        #region Override methods
        /// <summary>
        /// Gets the bounds of the object.
        /// </summary>
        /// <returns>The bounds of the sphere.</returns>
        public override object GetBounds()
        {
            // Only X and Y follow the position. The bounds keep the Z from s, while GetCenter adds
            // the position's Z as well.
            container.bounds.Center.X = offset.X + positionInformation.Position.X;
            container.bounds.Center.Y = offset.Y + positionInformation.Position.Y;

            return (container);
        }
        /// <summary>
        /// Gets the center of the object.
        /// </summary>
        /// <returns>The center plus the offset of the sphere.</returns>
        public override Vector3 GetCenter()
        {
            return offset + positionInformation.Position;
        }
        /// <summary>
        /// Collision detation.
        /// </summary>
        /// <param name="c">Another <see cref="IPhysicsComponent">physics component</see>.</param>
        /// <returns>Whether this and another physics component intersect.</returns>
        public override bool CollidesWith(IPhysicsComponent c)
        {
            if (c.PxType == PXType.Box)
            {
                //box with sphere
                bool ret = ((BoundingSphereContainer)GetBounds()).bounds.Intersects(((BoundingBoxContainer)c.GetBounds()).bounds);

                return (ret);
            }
            else if (c.PxType == PXType.Sphere)
            {
                //sphere with sphere
                return (((BoundingSphereContainer)GetBounds()).bounds.Intersects(((BoundingSphereContainer)c.GetBounds()).bounds));
            }

            // Types other than Box and Sphere never collide.
            return false;
        }
        /// <summary>
        /// Handles collision between this and another object.
        /// </summary>
        /// <param name="c">Another <see cref="IPhysicsComponent">physics component</see>.</param>
        public override void ResolveCollision(IPhysicsComponent c)
        {
            if (c.PxType == PXType.Box)
            {
                FindAndSetPoc(((BoundingBoxContainer)c.GetBounds()).bounds);
            }
            else if (c.PxType == PXType.Sphere)
            {
                FindAndSetPoc(((BoundingSphereContainer)c.GetBounds()).bounds);
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Moves this component's position by bisection until the sphere's edge is within 0.01 of
        /// the contact point, or the step drops to 0.01 or less.
        /// </summary>
        void FindAndSetPoc(BoundingBox otherBox)
        {
            // Called only so that container's center is current before it is copied.
            GetBounds();
            // BoundingSphere is a struct, so moving sphere below leaves container untouched until
            // the next GetBounds.
            BoundingSphere sphere = container.bounds;

            //1. get collision information: dir and center
            Vector2 dir;
            Vector2 point;

            CollisionInfo(sphere, otherBox, out dir, out point);


            //2. resolve collision
            Vector2 collisionPoint = new Vector2((otherBox.Min.X + otherBox.Max.X) / 2,
                (otherBox.Min.Y + otherBox.Max.Y) / 2);

            // The contact point stays fixed for the whole loop; only the sphere moves.
            Vector2 pocV = point + collisionPoint;

            Vector2 value = new Vector2(sphere.Center.X - pocV.X, sphere.Center.Y - pocV.Y);
            float distance = value.Length();
            distance = distance - sphere.Radius;

            while (Math.Abs(distance) > 0.01 && dir.Length() > .01)
            {
                dir /= 2;

                // The step is added while intersecting and subtracted otherwise. That sign is the
                // opposite of PxPushableBlock's box-sphere loop, which subtracts dir.
                if (sphere.Intersects(otherBox))
                {
                    positionInformation.Position += new Vector3(dir, 0);
                    sphere.Center = sphere.Center + new Vector3(dir, 0);
                }
                else
                {
                    positionInformation.Position -= new Vector3(dir, 0);
                    sphere.Center = sphere.Center - new Vector3(dir, 0);
                }

                value = new Vector2(sphere.Center.X - pocV.X, sphere.Center.Y - pocV.Y);
                distance = value.Length();
                distance = distance - sphere.Radius;
            }

        }
        /// <summary>
        /// Sphere-sphere bisection. The first step is the full XY offset between the centers,
        /// halved on each pass.
        /// </summary>
        void FindAndSetPoc(BoundingSphere otherSphere)
        {
            GetBounds();
            BoundingSphere sphere = container.bounds;

            Vector3 center = sphere.Center - otherSphere.Center;
            // Z is dropped, so the step vector only ever moves the sphere in XY.
            center.Z = 0;
            float dist = center.Length();
            // Gap between the surfaces, negative while overlapping. For example, centers 30 apart
            // with radii 20 and 20 give -10.
            dist -= (sphere.Radius + otherSphere.Radius);

            Vector3 vector = center;

            while (Math.Abs(dist) > 0.01 && vector.Length() > 0.01)
            {
                vector /= 2;

                if (sphere.Intersects(otherSphere))
                {
                    positionInformation.Position += vector;
                    sphere.Center = sphere.Center + vector;
                }
                else
                {
                    positionInformation.Position -= vector;
                    sphere.Center = sphere.Center - vector;
                }

                center = sphere.Center - otherSphere.Center;
                dist = center.Length();
                dist -= (sphere.Radius + otherSphere.Radius);
            }
        }
        #endregion

        public override void Update(GameTime time)
        {
        }

        public override void ProcessMessage(Subsystems.GameController.IMessage message)
        {
        }
    }
}
