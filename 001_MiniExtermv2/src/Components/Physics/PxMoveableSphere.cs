/*
 * A movable sphere-shaped physics body whose bounds are a local sphere offset by the shared
 * position information. CollidesWith and ResolveCollision branch on the other component's PxType
 * and unwrap its bounds from a box or sphere container. Resolution moves the owner's position with
 * a halving search along a push direction, stopping once the sphere's surface is within 0.01 of
 * contact. The correction is written straight into positionInformation. GetBounds refreshes a
 * single reused container, so the object it returns changes on the next call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Subsystems.Physics;

namespace MiniExterm_v2.Components.Physics
{
    public class PxMoveableSphere : IPhysicsComponent
    {
        /// <summary>
        /// One container shared by every GetBounds call. A caller holding the returned object sees
        /// it change on later calls.
        /// </summary>
        BoundingSphereContainer container;
        /// <summary>
        /// Sphere in local space. Its center is relative to positionInformation.Position.
        /// </summary>
        BoundingSphere bsphere;

        public PxMoveableSphere(PositionInformationComponent posInfo, BoundingSphere s)
            : base(posInfo, true, PXType.Sphere)
        {
            bsphere = s;
            container = new BoundingSphereContainer();
            container.bounds = new BoundingSphere();
        }

        public override Object GetBounds() 
        {
            // Example: a local center of (0,10,0) with position (100,50,0) gives a world center of
            // (100,60,0). The radius is copied unchanged.
            container.bounds.Center = this.bsphere.Center + positionInformation.Position;
            container.bounds.Radius = this.bsphere.Radius;

            return container as Object;
        }

        public override Vector3 GetCenter() 
        {
            return this.bsphere.Center + positionInformation.Position;
        }

        public override void Update(GameTime time)
        {

        }

        /// <summary>
        /// Any PxType other than box or sphere counts as no collision.
        /// </summary>
        public override bool CollidesWith(IPhysicsComponent c)
        {
            if (c.PxType == PXType.Box)
                return (GetBounds() as BoundingSphereContainer).bounds.Intersects((c.GetBounds() as BoundingBoxContainer).bounds);
            else if (c.PxType == PXType.Sphere)
                return (GetBounds() as BoundingSphereContainer).bounds.Intersects((c.GetBounds() as BoundingSphereContainer).bounds);
            else
                return false;
        }

        /// <summary>
        /// Only boxes and spheres are resolved. Other types leave the position unchanged.
        /// </summary>
        public override void ResolveCollision(IPhysicsComponent c)
        {
            if (c.PxType == PXType.Box)
            {
                FindAndSetPoc((c.GetBounds() as BoundingBoxContainer).bounds);
            }
            else if (c.PxType == PXType.Sphere)
            {
                FindAndSetPoc((c.GetBounds() as BoundingSphereContainer).bounds);
            }
        }

        public override void ProcessMessage(MiniExterm_v2.Subsystems.GameController.IMessage message)
        {

        }

        private void FindAndSetPoc(BoundingBox otherBox)
        {
            Vector2 penetration = new Vector2();
            Vector2 point = new Vector2();
            // Called only to refresh container.bounds to the current position. BoundingSphere is a
            // struct, so supposedCollision is a copy that can be moved without touching the
            // container.
            GetBounds();
            BoundingSphere supposedCollision = container.bounds;
            CollisionInfo(supposedCollision, otherBox, out penetration, out point);
            Vector2 effectiveNormal = penetration;
            // Despite the name, box_halves is the box's center in X and Y (the average of Min and
            // Max). point is treated as an offset from that center to get the contact point.
            Vector2 box_halves = new Vector2((otherBox.Min.X + otherBox.Max.X), (otherBox.Min.Y + otherBox.Max.Y)) / 2.0f;
            Vector2 contactPoint = point + box_halves;
            Vector2 contactToCenter = new Vector2(supposedCollision.Center.X - contactPoint.X, supposedCollision.Center.Y - contactPoint.Y);
            float distance = contactToCenter.Length();
            distance -= supposedCollision.Radius;
            // This is a bisection. Each pass halves the step, moves forward while the sphere still
            // overlaps the box and back once it does not. It stops when the surface is within 0.01
            // of the contact point or the step falls to 0.01. Example: a penetration of (8,0)
            // gives steps of 4, 2, 1, 0.5 and so on, so the total shift stays under 8. The real
            // position and the local copy move together so each overlap test reflects the latest
            // position.
            while (Math.Abs(distance) > .01 && effectiveNormal.Length() > .01)
            {
                effectiveNormal /= 2;
                if (supposedCollision.Intersects(otherBox))
                {
                    positionInformation.Position += new Vector3(effectiveNormal, 0);
                    supposedCollision.Center = supposedCollision.Center + new Vector3(effectiveNormal, 0);
                }
                else
                {
                    positionInformation.Position -= new Vector3(effectiveNormal, 0);
                    supposedCollision.Center = supposedCollision.Center - new Vector3(effectiveNormal, 0);
                }
                contactToCenter = new Vector2(supposedCollision.Center.X - contactPoint.X, supposedCollision.Center.Y - contactPoint.Y);
                distance = contactToCenter.Length();
                distance -= supposedCollision.Radius;
            }
        }

        private void FindAndSetPoc(BoundingSphere otherSphere)
        {
            GetBounds();
            BoundingSphere supposedCollision = container.bounds;
            // The push direction runs from the other sphere's center to this one, flattened to the
            // XY plane. If the centers coincide in XY it is zero and the loop below is skipped.
            Vector3 effectiveNormal = supposedCollision.Center - otherSphere.Center;
            effectiveNormal.Z = 0;
            float distance = effectiveNormal.Length();
            // distance is negative while the spheres overlap. Centers 6 apart with radii 5 and 4
            // give -3.
            distance -= supposedCollision.Radius + otherSphere.Radius;
            Vector3 normal = effectiveNormal;
            // The same halving search as the box case, aiming for a center gap equal to the summed
            // radii. Example: gap 6 with radii 5 and 4. The first step of 3 moves the sphere out
            // to a gap of 9, distance becomes 0, and the loop ends.
            while (Math.Abs(distance) > .01 && normal.Length() > .01)
            {
                normal /= 2;
                if (supposedCollision.Intersects(otherSphere))
                {
                    positionInformation.Position += normal;
                    supposedCollision.Center = supposedCollision.Center + normal;
                }
                else
                {
                    positionInformation.Position -= normal;
                    supposedCollision.Center = supposedCollision.Center - normal;
                }
                effectiveNormal = supposedCollision.Center - otherSphere.Center;
                distance = effectiveNormal.Length();
                distance -= supposedCollision.Radius + otherSphere.Radius;
            }
            // After the search, the sphere moves one more unit along X or Y, whichever separation
            // component is larger, away from the other sphere. Ties go to Y.
            if (Math.Abs(effectiveNormal.X) > Math.Abs(effectiveNormal.Y))
            {
                if (effectiveNormal.X < 0)
                    positionInformation.Position -= new Vector3(1, 0, 0);
                else
                    positionInformation.Position += new Vector3(1, 0, 0);
            }
            else
            {
                if (effectiveNormal.Y < 0)
                    positionInformation.Position -= new Vector3(0, 1, 0);
                else
                    positionInformation.Position += new Vector3(0, 1, 0);
            }
        }
    }
}
