/*
 * Models a pushable box whose collision bounds follow its owner's position. GetBounds rebuilds a
 * world-space box from the stored local box plus the current position, and CollidesWith and
 * GetCenter both read through it. ResolveCollision moves only this block out of the other shape.
 * Against a box it jumps along the axis where the centres are farther apart; against a sphere it
 * steps back and then binary-searches the contact point. The block has no motion of its own and
 * ignores all messages.
 */
using System;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Physics;

namespace MiniExterm_v2.Components.Physics
{
    /// <summary>
    /// A moveable block type of physics component
    /// </summary>
    public class PxMoveableBlock : IPhysicsComponent
    {
        /// <summary>
        /// Every GetBounds call returns this same instance, with its bounds rewritten each time.
        /// </summary>
        private BoundingBoxContainer container;
        /// <summary>
        /// Local box, offset from the owner's position rather than given in world space.
        /// </summary>
        private BoundingBox bbox;
        /// <summary>
        /// Instantiate a new PxMoveableBlock. Id is changed later.
        /// </summary>
        /// <param name="posInfo">Position information component of the parent</param>
        /// <param name="bbox">BoundingBox for the box</param>
        public PxMoveableBlock(PositionInformationComponent posInfo, BoundingBox bbox) :
            base(posInfo, true, PXType.Box)
        {
            this.bbox = bbox;
            container = new BoundingBoxContainer();
            container.bounds = new BoundingBox();
        }

        public override object GetBounds()
        {
            container.bounds.Min = this.bbox.Min + this.positionInformation.Position;
            container.bounds.Max = this.bbox.Max + this.positionInformation.Position;
            return this.container;
        }

        public override Vector3 GetCenter()
        {
            BoundingBox b = ((BoundingBoxContainer)GetBounds()).bounds;
            // Half the extent plus the minimum corner gives the midpoint. For Min (0,0,0) and Max
            // (4,2,0) that is (2,1,0).
            return new Vector3(b.Max.X - b.Min.X, b.Max.Y - b.Min.Y, b.Max.Z - b.Min.Z) / 2 + b.Min;
        }

        public override void Update(GameTime time)
        {
        }

        public override bool CollidesWith(IPhysicsComponent c)
        {
            if (c.PxType == PXType.Box)
            {
                return (((BoundingBoxContainer)GetBounds())).bounds.Intersects(
                        ((BoundingBoxContainer)c.GetBounds()).bounds);
            }
            else if (c.PxType == PXType.Sphere)
            {

                return (((BoundingBoxContainer)GetBounds())).bounds.Intersects(
                        ((BoundingSphereContainer)c.GetBounds()).bounds);
            }
            // Shapes other than box and sphere never collide with this block.
            return false;
        }

        public override void ResolveCollision(IPhysicsComponent c)
        {
            if (c.PxType == PXType.Box)
            {
                this.FindAndSetPoc(((BoundingBoxContainer)c.GetBounds()).bounds);
            }
            else if (c.PxType == PXType.Sphere)
            {
                this.FindAndSetPoc(((BoundingSphereContainer)c.GetBounds()).bounds);
            }
        }

        /// <summary>
        /// Calculate the Point of Contact and use the result to move the block back.
        /// </summary>
        /// <param name="otherBox">The other box</param>
        private void FindAndSetPoc(BoundingBox otherBox)
        {
            // Refreshes container.bounds to the current position before it is copied into aBox.
            this.GetBounds();
            BoundingBox aBox = this.container.bounds;
            Vector2 aCenter = new Vector2(aBox.Max.X - aBox.Min.X, aBox.Max.Y - aBox.Min.Y);
            aCenter /= 2;
            aCenter = aCenter + new Vector2(aBox.Min.X, aBox.Min.Y);
            Vector2 bCenter = new Vector2(otherBox.Max.X - otherBox.Min.X, otherBox.Max.Y - otherBox.Min.Y);
            bCenter /= 2;
            bCenter = bCenter + new Vector2(otherBox.Min.X, otherBox.Min.Y);
            // Vector from the other box's centre to this box's centre, in X and Y only. Z is
            // ignored.
            Vector2 axis = aCenter - bCenter;

            // Pushes out along the axis with the larger centre gap, and breaks ties toward Y.
            if (Math.Abs(axis.X) > Math.Abs(axis.Y))
            {
                float a = aBox.Max.X - aCenter.X;
                float b = otherBox.Max.X - bCenter.X;
                float fullLength = a + b;
                if (axis.X < 0)
                {
                    // Mirror case: with half widths 10 and 10 and axis.X at -15, the block moves
                    // by -(20 - 15 + 1) = -6.
                    this.positionInformation.Position -= new Vector3
                        (fullLength + axis.X + 1.0f, 0f, 0f);
                }
                else
                {
                    // Example: half widths 10 and 10 with axis.X at 15 move the block by 20 - 15 +
                    // 1 = +6. That leaves a 1 unit gap between the edges.
                    this.positionInformation.Position += new Vector3
                        (fullLength - axis.X + 1.0f, 0f, 0f);
                }
            }
            else
            {
                float a = aBox.Max.Y - aCenter.Y;
                float b = otherBox.Max.Y - bCenter.Y;
                float fullLength = a + b;
                if (axis.Y < 0)
                {
                    this.positionInformation.Position -= new Vector3
                        (0f, fullLength + axis.Y + 1.0f, 0f);
                }
                else
                {
                    this.positionInformation.Position += new Vector3
                        (0f, fullLength - axis.Y + 1.0f, 0f);
                }
            }
        }

        /// <summary>
        /// Find the point of contact between the box and the sphere, and move the box out the way
        /// </summary>
        /// <param name="sphere">The sphere to check against</param>
        private void FindAndSetPoc(BoundingSphere sphere)
        {
            Vector2 velocity = new Vector2();
            Vector2 center = new Vector2();
            this.GetBounds();
            // BoundingBox is a struct, so thisBox is a copy. It is shifted by hand below, in step
            // with the position.
            BoundingBox thisBox = this.container.bounds;
            CollisionInfo(sphere, thisBox, out velocity, out center);

            // Starts as the full velocity and halves on each search step.
            Vector2 iteration = velocity;

            // Re-adjust to where the block should've been if there was no collision
            this.positionInformation.Position -= new Vector3(iteration, 0.0f);
            thisBox.Min -= new Vector3(iteration, 0.0f);
            thisBox.Max -= new Vector3(iteration, 0.0f);

            // center starts as the value from CollisionInfo, offset by the midpoint of the
            // stepped-back box.
            center += new Vector2
                (thisBox.Min.X + thisBox.Max.X, thisBox.Min.Y + thisBox.Max.Y) / 2.0f;

            Vector2 fromCenterToBox = new Vector2
                (sphere.Center.X - center.X, sphere.Center.Y - center.Y);
            float distance = fromCenterToBox.Length();

            // Gap between the sphere's surface and center. Zero means they just touch.
            distance = distance - sphere.Radius;


            // Binary search. Each pass halves the step, then moves back if the box still overlaps
            // the sphere and forward if it does not. It stops when the gap is within 0.01 or the
            // step has shrunk to 0.01. Example: a velocity of (8,0) tries steps of 4, 2, 1, 0.5
            // and so on.
            while (Math.Abs(distance) > 0.01 && iteration.Length() > 0.01)
            {
                iteration /= 2;
                if (sphere.Intersects(thisBox))
                {
                    this.positionInformation.Position -= new Vector3(iteration, 0.0f);
                    thisBox.Min -= new Vector3(iteration, 0.0f);
                    thisBox.Max -= new Vector3(iteration, 0.0f);
                }
                else
                {
                    this.positionInformation.Position += new Vector3(iteration, 0.0f);
                    thisBox.Min += new Vector3(iteration, 0.0f);
                    thisBox.Max += new Vector3(iteration, 0.0f);

                }
                Vector2 boxCenter = new Vector2
                (thisBox.Min.X + thisBox.Max.X, thisBox.Min.Y + thisBox.Max.Y) / 2.0f;
                // Recomputes center from ClosestPoint, offset by the midpoint of the moved box.
                center = ClosestPoint(sphere, thisBox) + boxCenter;

                fromCenterToBox = new Vector2
                    (sphere.Center.X - center.X, sphere.Center.Y - center.Y);
                distance = fromCenterToBox.Length();

                distance = distance - sphere.Radius;
            }
        }

        public override void ProcessMessage(IMessage message)
        {

        }
    }
}
