/*
 * Axis-aligned box collider that is moved by whatever it touches: when resolving a collision it
 * shifts its own shared position away from the other box or sphere. The bounds are rebuilt on
 * every GetBounds call from the local box plus the current position and written into one
 * container, which is returned each time. Box contacts push it out along the dominant axis of the
 * overlap. Sphere contacts use CollisionInfo and then a halving search until the box surface sits
 * near the sphere's edge.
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

namespace MiniExterm_v2.Components.Physics
{
    public class PxPushableBlock : IPhysicsComponent
    {
        private BoundingBoxContainer container;
        private BoundingBox bbox;

        /// <summary>
        /// Passed to the base as not moveable, but marked pushable; carryable stays false.
        /// </summary>
        public PxPushableBlock(PositionInformationComponent posInfo, BoundingBox bbox) :
            base(posInfo, false, PXType.Box)
        {
            this.bbox = bbox;
            pushable = true;
            container = new BoundingBoxContainer();
            container.bounds = new BoundingBox();
        }

        #region Override methods
        /// <summary>
        /// Returns the same container on every call, so a caller that holds an earlier result sees
        /// it change on the next call.
        /// </summary>
        public override object GetBounds()
        {
            container.bounds.Min = bbox.Min + positionInformation.Position;
            container.bounds.Max = bbox.Max + positionInformation.Position;
            return (container);
        }
        /// <summary>
        /// Example: local box (0,0,0)-(32,16,0) at position (100,50,0) spans (100,50)-(132,66),
        /// giving center (116,58,0).
        /// </summary>
        public override Vector3 GetCenter()
        {
            BoundingBox def = (((BoundingBoxContainer)GetBounds()).bounds);
            return (new Vector3(def.Max.X - def.Min.X, def.Max.Y - def.Min.Y, def.Max.Z - def.Min.Z) / 2) + def.Min;
        }
        public override void Update(GameTime time)
        { }
        /// <summary>
        /// Any other PXType gives false. A Box or Sphere partner must return the matching container
        /// type from GetBounds, or the cast throws.
        /// </summary>
        public override bool CollidesWith(IPhysicsComponent c)
        {
            if (c.PxType == PXType.Box)
            {
                bool ret;

                ret = ((BoundingBoxContainer)GetBounds()).bounds.Intersects(((BoundingBoxContainer)c.GetBounds()).bounds);
                return ret;
            }
            else if (c.PxType == PXType.Sphere)
            {
                bool ret;
                //box with sphere
                
                ret = ((BoundingBoxContainer)GetBounds()).bounds.Intersects(((BoundingSphereContainer)c.GetBounds()).bounds);
                return (ret);
            }

            return false;
        }
        /// <summary>
        /// Only this block moves; the other component is read but never changed, and other types
        /// are ignored.
        /// </summary>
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

        public override void ProcessMessage(IMessage message)
        { }
        #endregion

        #region Help Methods
        /// <summary>
        /// Midpoint in XY of the overlap rectangle of two boxes, built from the larger minimum and
        /// the smaller maximum on each axis. Example: (0,0)-(10,10) and (6,2)-(20,8) overlap in
        /// (6,2)-(10,8), which gives midpoint (8,5).
        /// </summary>
        Vector2 GetCollisionMiddle(BoundingBox node1, BoundingBox node2)
        {
            Vector2 mid = new Vector2();
            Vector2 maxCollision = new Vector2();
            Vector2 minCollision = new Vector2();

            if (node1.Min.X < node2.Min.X)
                minCollision.X = node2.Min.X;
            else
                minCollision.X = node1.Min.X;

            if (node1.Max.X > node2.Max.X)
                maxCollision.X = node2.Max.X;
            else
                maxCollision.X = node1.Max.X;

            if (node1.Min.Y < node2.Min.Y)
                minCollision.Y = node2.Min.Y;
            else
                minCollision.Y = node1.Min.Y;

            if (node1.Max.Y > node2.Max.Y)
                maxCollision.Y = node2.Max.Y;
            else
                maxCollision.Y = node1.Max.Y;

            mid = ((maxCollision - minCollision) / 2) + minCollision;

            return (mid);
        }
        /// <summary>
        /// Pushes along the axis on which the overlap midpoint lies furthest from this block's
        /// center; a tie picks Y. The shift is half the block's extent on that axis, minus the size
        /// of the axis offset, plus one, rounded up. Example: block (0,0)-(10,10) has center (5,5);
        /// with overlap midpoint (8,5) the axis is (-3,0), so X is chosen and the block moves left
        /// by ceil(5-3+1)=3.
        /// </summary>
        void FindAndSetPoc(BoundingBox otherBox)
        {
            BoundingBoxContainer container = (BoundingBoxContainer)GetBounds();

            BoundingBox node = container.bounds;

            Vector2 center = new Vector2(node.Max.X - node.Min.X, node.Max.Y - node.Min.Y);
            center = center / 2;
            center = center + new Vector2(node.Min.X, node.Min.Y);

            Vector2 mid = GetCollisionMiddle(node, otherBox);

            Vector2 axis = center - mid;

            float amount;

            if (Math.Abs(axis.X) > Math.Abs(axis.Y))
            {
                amount = node.Max.X - center.X;
                float fin = amount;
                if (axis.X < 0)
                {
                    positionInformation.Position -= new Vector3((float)Math.Ceiling(
                        fin + axis.X + 1),
                        0, 0);
                }
                else
                {
                    positionInformation.Position += new Vector3((float)Math.Ceiling(
                        fin
                    - axis.X + 1), 0, 0);
                }
            }
            else
            {
                amount = node.Max.Y - center.Y;
                float fin = amount;
                if (axis.Y < 0)
                {
                    positionInformation.Position -= new Vector3(0,
                        (float)Math.Ceiling(
                        fin + axis.Y + 1), 0);
                }
                else
                {
                    positionInformation.Position += new Vector3(0,
                        (float)Math.Ceiling(
                        fin - axis.Y + 1), 0);
                }
            }

        }
        /// <summary>
        /// Moves the block away by the full contact vector, then bisects: each pass halves the step
        /// and moves further out while the sphere still intersects, or back in once it does not. It
        /// stops when the gap between the sphere's edge and the nearest box point is within 0.01,
        /// or when the step drops under 0.01. With no contact, CollisionInfo returns zeros and
        /// nothing moves.
        /// </summary>
        void FindAndSetPoc(BoundingSphere sphere)
        {
            Vector2 CollisionDir = new Vector2();
            Vector2 point = new Vector2();

            BoundingBoxContainer container = (BoundingBoxContainer)GetBounds();

            // BoundingBox is a struct, so node is a local copy that is shifted in step with the
            // position instead of calling GetBounds again.
            BoundingBox node = container.bounds;

            CollisionInfo(sphere, node, out CollisionDir, out point);

            Vector2 dir = CollisionDir;

            // Subtracting the vector that runs from the nearest point to the sphere center moves
            // the block away from the sphere.
            positionInformation.Position -= new Vector3(dir, 0);
            node.Min -= new Vector3(dir, 0);
            node.Max -= new Vector3(dir, 0);

            Vector2 point2 = point;

            // point was measured from the midpoint before the first shift, so adding the shifted
            // center moves it along with the block.
            Vector2 center = new Vector2(node.Min.X + node.Max.X, node.Min.Y + node.Max.Y) / 2;

            point2 += center;

            Vector2 val = new Vector2(sphere.Center.X - point2.X, sphere.Center.Y - point2.Y);
            float dist = val.Length();
            dist = dist - sphere.Radius;

            while (Math.Abs(dist) > 0.01 && dir.Length() > .01)
            {
                dir /= 2;

                if (sphere.Intersects(node))
                {
                    positionInformation.Position -= new Vector3(dir, 0);
                    node.Min -= new Vector3(dir, 0);
                    node.Max -= new Vector3(dir, 0);
                }
                else
                {
                    positionInformation.Position += new Vector3(dir, 0);
                    node.Min += new Vector3(dir, 0);
                    node.Max += new Vector3(dir, 0);
                }

                center = new Vector2(node.Min.X + node.Max.X, node.Min.Y + node.Max.Y) / 2;
                // ClosestPoint returns a point relative to the midpoint, so the center is added to
                // turn it into a world point.
                point2 = ClosestPoint(sphere, node) + center;

                val = new Vector2(sphere.Center.X - point2.X, sphere.Center.Y - point2.Y);
                dist = val.Length();
                dist = dist - sphere.Radius;
            }
        }
        #endregion
    }
}
