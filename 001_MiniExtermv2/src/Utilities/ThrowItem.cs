/*
 * Builds the flight path of a thrown carryable block, with an explosion message waiting at its
 * end. Throw picks one of four direction builders. Each builder lays out a few timed control
 * points around the block, smooths them with BSpline.ChaikinCurve, and casts rays through
 * PhysicsEngine.GetNearest to find the nearest NPC or wall ahead. The hit distance becomes a
 * coordinate limit along the throw axis, and smoothed points are added to the MovementPath until
 * one passes that limit. Throw then places the explosion from the last point kept and attaches the
 * path to the block's entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Components.AI;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm.Core.Utilities;
using Player = MiniExterm_v2.Components.Player;

namespace MiniExterm_v2.Utilities
{
    public class ThrowItem
    {
        /// <summary>
        /// Initiates a bezier-curve projectile in the specified direction. The block MUST be at 0,0 relative
        /// to the main player!
        /// </summary>
        /// <param name="direction">Direction of throw</param>
        /// <param name="block">Block to throw</param>
        /// <param name="playerPos">Position of the player entity</param>
        public static void Throw(Player.PlayerState.MoveDirection direction, PxCarryableBlock block, PositionInformationComponent playerPos)
        {
            // The message is handed to the path now, but its Position is set only after the path
            // is built. The landing point depends on which control points survive the obstacle
            // check.
            MsgPotExplode explode = new MsgPotExplode();
            MovementPath path = new MovementPath(block.GetEntity,block.PositionInfo, false, true, explode);

            // A direction other than these four adds no control points, so the explosion stays at
            // the block's center.
            if (direction == Player.PlayerState.MoveDirection.LEFT)
            {
                CreateProjectileLeft(block, path, playerPos, false, true);
            }
            else if (direction == Player.PlayerState.MoveDirection.RIGHT)
            {
                CreateProjectileRight(block, path, playerPos, false, true);
            }
            else if (direction == Player.PlayerState.MoveDirection.UP)
            {
                CreateProjectileUp(block, path, playerPos, false, true);
            }
            else if (direction == Player.PlayerState.MoveDirection.DOWN)
            {
                CreateProjectileDown(block, path, playerPos, false, true);
            }

            // Make the pot explode where it hits the ground
            Vector3 explodePos = block.GetCenter();

            // Hacky but effective
            if (path.Path.Count > 0)
            {
                // When at least one point was kept, the explosion goes 64 units toward negative Y
                // from the last one.
                explodePos = path.Path.Last<MovementPath.ControlPoint>().Position + new Vector3(0, -64, 0);
            }
            AudioManager.PlaySound("JugThrow");

            explode.Position = explodePos;

            // Attached last, once all control points and the explosion position are set.
            block.GetEntity.AddComponent(path);
        }

        #region Internal

        /// <summary>
        /// Downward throw, since +Y is down here. Throw always passes bounce false, so the first
        /// point past the obstacle limit ends the path and drops every later point.
        /// </summary>
        private static void CreateProjectileDown(PxCarryableBlock block, MovementPath path, PositionInformationComponent playerPos, bool bounce, bool autoAim)
        {
            Vector3 pos = playerPos.Position + new Vector3(0, -40, 0); // Note this is its position

            MovementPath.ControlPoint a = new MovementPath.ControlPoint();
            // Three points 64, 222 and 510 units below the block center, at times 0, 300 and 500.
            a.Position = block.GetCenter() + new Vector3(0, 64, 0);
            a.StartTime = 0;
            MovementPath.ControlPoint b = new MovementPath.ControlPoint();
            b.Position = block.GetCenter() + new Vector3(0, 222, 0);
            b.StartTime = 300;
            MovementPath.ControlPoint c = new MovementPath.ControlPoint();
            c.Position = block.GetCenter() + new Vector3(0, 510, 0);
            c.StartTime = 500;

            List<MovementPath.ControlPoint> points = new List<MovementPath.ControlPoint>();
            points.Add(a); points.Add(b); points.Add(c);
            points = BSpline.ChaikinCurve(points, 2);

            Vector3 dir = new Vector3(0, 1, 0);
            Ray r = new Ray(pos, dir);
            // Search cap of 512. GetNearestObstacle only lowers it, to the nearest NPC or wall on
            // the center ray or NPC on the side rays.
            float distance = 512;
            GetNearestObstacle(ref r, ref distance, new List<PXObjectType>() { PXObjectType.SmallNpc, PXObjectType.BigNpc, PXObjectType.Wall, PXObjectType.CrackedWall });

            if (bounce)
            {
                // Turns the distance into an absolute Y limit. Example without bounce: pos.Y 60
                // and no hit give 512 + 60 + 64 = 636, so the first point with Y above 636 stops
                // the path.
                distance += pos.Y - 64;
            }
            else
            {
                distance += pos.Y + 64;
            }
            for (int i = 0; i < points.Count; ++i)
            {
                MovementPath.ControlPoint cp = points[i];

                // With bounce, an overshooting point is pulled back past the limit by 1.5 times
                // its overshoot. Example: limit 636 and Y 700 give 700 − 96 = 604.
                if (cp.Position.Y > distance)
                {
                    if (!bounce)
                        break;
                    else
                    {
                        // Bounce up
                        cp.Position.Y += (distance - cp.Position.Y) * 1.5f;
                    }
                }

                path.AddControlPoint(cp);
            }
        }

        /// <summary>
        /// Upward throw toward negative Y. It checks only the center ray, calling
        /// PhysicsEngine.GetNearest directly instead of GetNearestObstacle, and uses a default
        /// reach of 464.
        /// </summary>
        private static void CreateProjectileUp(PxCarryableBlock block, MovementPath path, PositionInformationComponent playerPos, bool bounce, bool autoAim)
        {
            Vector3 pos;

            MovementPath.ControlPoint a = new MovementPath.ControlPoint();
            a.Position = block.GetCenter() + new Vector3(0, 64, 0);
            a.StartTime = 0;
            MovementPath.ControlPoint b = new MovementPath.ControlPoint();
            b.Position = block.GetCenter() + new Vector3(0, -94, 0);
            b.StartTime = 350;
            MovementPath.ControlPoint c = new MovementPath.ControlPoint();
            c.Position = block.GetCenter() + new Vector3(0, -236, 0);
            c.StartTime = 500;

            List<MovementPath.ControlPoint> points = new List<MovementPath.ControlPoint>();
            points.Add(a); points.Add(b); points.Add(c);
            points = BSpline.ChaikinCurve(points, 2);

            pos = playerPos.Position + new Vector3(0, -40, 0);

            Vector3 dir = new Vector3(0, -1, 0);
            Ray r = new Ray(pos, dir);
            float distance = 464;

            List<PXObjectType> types = new List<PXObjectType>();
            types.Add(PXObjectType.SmallNpc);
            types.Add(PXObjectType.BigNpc);
            types.Add(PXObjectType.Wall);
            types.Add(PXObjectType.CrackedWall);

            float cDistance = 0;

            IPhysicsComponent cPhysComp = null;
            PhysicsEngine.GetNearest(r, types, null, 600, out cDistance, out cPhysComp);

            if (cPhysComp != null)
            {
                // A hit whose center lies below the ray origin is behind the throw, and the reach
                // drops to 20. Otherwise the reach is the straight-line distance from the hit's
                // center to block.Position, kept only if shorter than 464.
                if (cPhysComp.GetCenter().Y > r.Position.Y)
                {
                    distance = 20;
                }
                else
                {
                    cDistance = (cPhysComp.GetCenter() - block.Position).Length();
                    if (cDistance < distance)
                        distance = cDistance;
                }
            }

            // Turns the reach into a minimum Y. Example: block Y 300 and no hit give 300 − 464 +
            // 64 = −100. A hit behind gives 344, so the first point with Y below 344 ends the
            // path.
            distance = block.Position.Y - distance + 64;

            for (int i = 0; i < points.Count; ++i)
            {
                MovementPath.ControlPoint cp = points[i];

                if (cp.Position.Y < distance)
                {
                    if (!bounce)
                        break;
                    else
                    {
                        // Bounce back
                        cp.Position.Y += (distance - cp.Position.Y) * 1.5f;
                    }
                }

                path.AddControlPoint(cp);
            }
        }

        /// <summary>
        /// Rightward throw in two passes: NPCs first set how far the arc reaches, then walls cut it
        /// off.
        /// </summary>
        private static void CreateProjectileRight(PxCarryableBlock block, MovementPath path, PositionInformationComponent playerPos, bool bounce, bool autoAim)
        {
            Vector3 pos = playerPos.Position + new Vector3(0, -40, 0); // Note this is its position

            Vector3 dir = new Vector3(1, 0, 0);
            Ray r = new Ray(pos, dir);
            float distance = 400;
            GetNearestObstacle(ref r, ref distance, new List<PXObjectType>() { PXObjectType.SmallNpc, PXObjectType.BigNpc });

            // The NPC-limited distance scales the whole arc, and mult is at most 1. Example: an
            // NPC 200 away gives mult 0.5, placing b, c and d 50, 125 and 200 right of center at
            // times 131.25, 243.75 and 375. With no hit, d lands 400 right at time 500.
            float mult = distance / 400;

            MovementPath.ControlPoint a = new MovementPath.ControlPoint();
            a.Position = block.GetCenter() + new Vector3(0, +64, 0);
            a.StartTime = 0;
            MovementPath.ControlPoint b = new MovementPath.ControlPoint();
            b.Position = block.GetCenter() + new Vector3(100 * mult, -50, 0);
            b.StartTime = 87.5f * mult + 87.5f;

            MovementPath.ControlPoint c = new MovementPath.ControlPoint();
            c.Position = block.GetCenter() + new Vector3(250 * mult, -50, 0);
            c.StartTime = 162.5f * mult + 162.5f;

            MovementPath.ControlPoint d = new MovementPath.ControlPoint();
            d.Position = block.GetCenter() + new Vector3(400 * mult, +200, 0);
            d.StartTime = mult * 250 + 250;

            List<MovementPath.ControlPoint> points = new List<MovementPath.ControlPoint>();
            points.Add(a); points.Add(b); points.Add(c); points.Add(d);
            points = BSpline.ChaikinCurve(points, 2);

            // The wall pass starts from the NPC-limited distance, so it can only shorten it
            // further. Inside GetNearestObstacle, the side rays get this list with both wall types
            // removed.
            GetNearestObstacle(ref r, ref distance, new List<PXObjectType>() { PXObjectType.Wall, PXObjectType.CrackedWall });

            // X limit measured from block.Position. Example: block X 100 and distance 400 give
            // 500, so the first point right of 500 ends the path.
            distance += block.Position.X;

            for (int i = 0; i < points.Count; ++i)
            {
                MovementPath.ControlPoint cp = points[i];

                if (cp.Position.X > distance)
                {
                    if (!bounce)
                        break;
                    else
                    {
                        // Bounce back
                        cp.Position.X += (distance - cp.Position.X) * 1.5f;
                    }
                }

                path.AddControlPoint(cp);
            }
        }

        /// <summary>
        /// Mirror of the rightward throw with its own offsets: x at −73, −218 and −364 times mult.
        /// Points b and c sit at Y 64 − 50·mult, so a shorter throw also flies further toward +Y.
        /// </summary>
        private static void CreateProjectileLeft(PxCarryableBlock block, MovementPath path, PositionInformationComponent playerPos, bool bounce, bool autoAim)
        {
            Vector3 pos = playerPos.Position + new Vector3(0, -40, 0); // Note this is its position

            Vector3 dir = new Vector3(-1, 0, 0);
            Ray r = new Ray(pos, dir);
            float distance = 400;
            GetNearestObstacle(ref r, ref distance, new List<PXObjectType>() { PXObjectType.SmallNpc, PXObjectType.BigNpc });

            float mult = distance / 400;

            MovementPath.ControlPoint a = new MovementPath.ControlPoint();
            a.Position = block.GetCenter() + new Vector3(0, +64, 0);
            a.StartTime = 0;
            MovementPath.ControlPoint b = new MovementPath.ControlPoint();
            b.Position = block.GetCenter() + new Vector3(-73f * mult, 64 - 50 * mult, 0);
            b.StartTime = mult * 87.5f + 87.5f;

            MovementPath.ControlPoint c = new MovementPath.ControlPoint();
            c.Position = block.GetCenter() + new Vector3(-218f * mult, 64 - 50 * mult, 0);
            c.StartTime = 162 * mult + 162;

            MovementPath.ControlPoint d = new MovementPath.ControlPoint();
            d.Position = block.GetCenter() + new Vector3(-364f * mult, +200, 0);
            d.StartTime = 250 * mult + 250;

            List<MovementPath.ControlPoint> points = new List<MovementPath.ControlPoint>();
            points.Add(a); points.Add(b); points.Add(c); points.Add(d);
            points = BSpline.ChaikinCurve(points, 2);

            GetNearestObstacle(ref r, ref distance, new List<PXObjectType>() { PXObjectType.Wall, PXObjectType.CrackedWall });

            // Unlike the right throw, this limit is measured from the ray origin pos, not
            // block.Position. Example: pos.X 500 and distance 400 give 100, so the first point
            // left of 100 ends the path.
            distance = pos.X - distance;

            for (int i = 0; i < points.Count; ++i)
            {
                MovementPath.ControlPoint cp = points[i];

                if (cp.Position.X < distance)
                {
                    if (!bounce)
                        break;
                    else
                    {
                        // Bounce back
                        cp.Position.X += (distance - cp.Position.X) * 1.5f;
                    }
                }

                path.AddControlPoint(cp);
            }
        }

        /// <summary>
        /// Lowers d to the closest hit among three parallel rays. The given ray searches all listed
        /// types, and two side rays 40 units either side search the list after Wall and CrackedWall
        /// are removed. d is never raised, and a ray with no hit leaves it unchanged.
        /// </summary>
        private static void GetNearestObstacle(ref Ray r, ref float d, List<PXObjectType> types)
        {
            float distance = 0;
            float distance2 = 0;
            float distance3 = 0;
            IPhysicsComponent comp = null;
            IPhysicsComponent comp2 = null;
            IPhysicsComponent comp3 = null;

            PhysicsEngine.GetNearest(r, types, null, 600, out distance, out comp);

            Ray r2 = new Ray();
            r2.Direction = r.Direction;
            Ray r3 = new Ray();
            r3.Direction = r.Direction;

            // A mostly horizontal ray gets its side rays shifted in Y, and a mostly vertical one
            // in X, so the three rays cover a band 80 units wide.
            if (Math.Abs(r.Direction.X) > Math.Abs(r.Direction.Y))
            {
                r2.Position = r.Position + new Vector3(0, -40, 0);
                r3.Position = r.Position + new Vector3(0, 40, 0);
            }
            else
            {
                r2.Position = r.Position + new Vector3(-40, 0, 0);
                r3.Position = r.Position + new Vector3(40, 0, 0);
            }

            // This removes the entries from the caller's own list. Each caller passes a new list,
            // so no other code sees the change.
            types.Remove(PXObjectType.Wall);
            types.Remove(PXObjectType.CrackedWall);

            PhysicsEngine.GetNearest(r2, types, null, 600, out distance2, out comp2);
            PhysicsEngine.GetNearest(r3, types, null, 600, out distance3, out comp3);

            if (comp != null)
            {
                if (distance < d)
                    d = distance;
            }

            if (comp2 != null)
            {
                if (distance2 < d)
                    d = distance2;
            }

            if (comp3 != null)
            {
                if (distance3 < d)
                    d = distance3;
            }
        }

        #endregion
    }
}
