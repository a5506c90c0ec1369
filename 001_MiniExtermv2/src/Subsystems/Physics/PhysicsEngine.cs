/*
 * Keeps every registered physics component in one of two static quadtrees, dynamic or static,
 * chosen by its object type, and answers collision queries against both. Update runs each frame:
 * it updates the dynamic tree, gathers objects from both trees within a box around the camera,
 * tests every dynamic object against every other dynamic object and every static one, and posts a
 * MsgCollision to the GameController for colliding pairs. The query methods find candidates
 * through the trees and then test exact bounds, handling only box and sphere shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Subsystems.Physics
{
    public class PhysicsEngine
    {
        public static NavMesh navMesh;
        public static int iterations = 3;
        /// <summary>
        /// Holds all static object in a quadtree. 
        /// </summary>
        public static QuadTree staticObjectsTree = new QuadTree(5, new Vector3(-50000, -50000, -500), new Vector3(50000, 50000, 500));
        /// <summary>
        /// Holds all Dynamic objects in a quadtree
        /// </summary>
        public static QuadTree dynamicObjectsTree = new QuadTree(5,
            new Vector3(-50000, -50000, -500), new Vector3(50000, 50000, 500), false);
        public static List<PXObjectType> Obstacles = new List<PXObjectType> { PXObjectType.CrackedBlock, PXObjectType.CookieJar, PXObjectType.DoorLocked, PXObjectType.Player,
                                                                PXObjectType.PushableBlock, PXObjectType.Wall, PXObjectType.SolidBlock,PXObjectType.ThrowableBlock};

        /// <summary>
        /// Membership here decides which tree a component goes into; any type not listed, such as
        /// TriggerVolume or Wall, is stored in the static tree.
        /// </summary>
        public static List<PXObjectType> DynamicObjects = new List<PXObjectType> {PXObjectType.CrackedBlock, PXObjectType.Player, PXObjectType.PushableBlock,
                                                                                  PXObjectType.SmallNpc, PXObjectType.BigNpc,PXObjectType.ThrowableBlock,
                                                                                    PXObjectType.Projectile, PXObjectType.PickedUpBlock, PXObjectType.DetectionTrigger};

        /// <summary>
        /// Registration and UnRegisterComponent use the same type test, so a component's ObjType
        /// must not change while registered, or removal looks in the other tree.
        /// </summary>
        public static void RegisterComponenet(IPhysicsComponent c)
        {
            if (DynamicObjects.Contains(c.ObjType))
            {
                dynamicObjectsTree.Add(c);
            }
            else
            {
                staticObjectsTree.Add(c);
            }
        }

        public static void UnRegisterComponent(IPhysicsComponent c)
        {
            if (DynamicObjects.Contains(c.ObjType))
            {
                dynamicObjectsTree.Remove(c);
            }
            else
            {
                staticObjectsTree.Remove(c);
            }
        }

        // The area to get collision information from
        internal static BoundingBox updateBox = new BoundingBox();
        /// <summary>
        /// Only objects returned for the camera box take part, so anything outside it gets no
        /// collision messages this frame; static objects are never tested against each other.
        /// </summary>
        public static void Update(GameTime time)
        {
            List<IPositional> dynamicObjects;
            List<IPositional> staticObjects;

            // Creates the update box
            updateBox.Min = new Vector3(-1800, -1000, -1) + GraphicsEngine.camera.Position;
            updateBox.Max = new Vector3(1800, 1000, 1) + GraphicsEngine.camera.Position;

            // Only the dynamic tree is updated, and before it is queried.
            dynamicObjectsTree.Update();

            dynamicObjects = dynamicObjectsTree.GetIntersection(updateBox);
            staticObjects = staticObjectsTree.GetIntersection(updateBox);

            // Each ordered pair is visited, so two colliding dynamic objects post two messages,
            // A-B and B-A, each naming one of them first.
            for (int i = 0; i < dynamicObjects.Count(); i++)
            {
                // Every entry from both trees is cast to IPhysicsComponent, so the trees must hold
                // only physics components.
                IPhysicsComponent currentDynamicObject = (IPhysicsComponent)dynamicObjects[i];
                for (int j = 0; j < dynamicObjects.Count(); j++)
                {
                    if (i != j)
                    {
                        IPhysicsComponent otherItem = (IPhysicsComponent)dynamicObjects[j];
                        // A trigger volume is given the other object through its own CollidesWith;
                        // the result is ignored and no message is posted, so only that call's own
                        // effects matter.
                        if (otherItem.ObjType == PXObjectType.TriggerVolume)
                        {
                            otherItem.CollidesWith(currentDynamicObject);
                        }
                        else if (currentDynamicObject.ObjType == PXObjectType.TriggerVolume)
                        {
                            currentDynamicObject.CollidesWith(otherItem);
                        }
                        else if (currentDynamicObject.CollidesWith(otherItem) && currentDynamicObject.IsCollideable && otherItem.IsCollideable)
                        {
                            MsgCollision message = new MsgCollision(currentDynamicObject, otherItem);
                            Subsystems.GameController.GameController.AddMessage(message);
                        }
                    }
                }

                // Dynamic-to-static pairs are tested in one direction only, with the dynamic
                // object first in any message.
                for (int j = 0; j < staticObjects.Count(); j++)
                {
                    IPhysicsComponent otheritem = (IPhysicsComponent)staticObjects[j];
                    if (otheritem.ObjType == PXObjectType.TriggerVolume)
                    {
                        otheritem.CollidesWith(currentDynamicObject);
                    }
                    else if (currentDynamicObject.ObjType == PXObjectType.TriggerVolume)
                    {
                        currentDynamicObject.CollidesWith(otheritem);
                    }
                    else if (currentDynamicObject.CollidesWith(otheritem) && currentDynamicObject.IsCollideable && otheritem.IsCollideable)
                    {
                        MsgCollision message = new MsgCollision(currentDynamicObject, otheritem);
                        Subsystems.GameController.GameController.AddMessage(message);
                    }
                }
            }
        }

        #region collision checks

        /// <summary>
        /// Returns the nearest physics object colliding with a sphere.
        /// </summary>
        /// <param name="obj">The sphere to test</param>
        /// <param name="types">What dynamic objects to look for</param>
        public static IPhysicsComponent GetCollisionObject(BoundingSphere obj, IEnumerable<PXObjectType> types)
        {
            // Within each tree the first intersecting candidate in list order is kept, not the
            // closest; only PXType Box and Sphere bounds can count as intersecting.
            IPhysicsComponent DynObs = null; IPhysicsComponent StatObs = null;
            List<IPositional> intersectionDyn = dynamicObjectsTree.GetIntersection(obj);
            for (int i = 0; i < intersectionDyn.Count(); i++)
            {
                // The type filter applies only here; the static pass below accepts any static
                // object whose bounds intersect.
                if (types.Contains(((IPhysicsComponent)intersectionDyn[i]).ObjType))
                {
                    if(types.Contains(((IPhysicsComponent)intersectionDyn[i]).ObjType))
                    {
                        bool intersects = false;
                        switch (((IPhysicsComponent)intersectionDyn[i]).PxType)
                        {
                            case PXType.Box:
                                intersects = obj.Intersects(((BoundingBoxContainer)((IPhysicsComponent)intersectionDyn[i]).GetBounds()).bounds);
                                break;
                            case PXType.Sphere:
                                intersects = obj.Intersects(((BoundingSphereContainer)((IPhysicsComponent)intersectionDyn[i]).GetBounds()).bounds);
                                break;
                        }
                        if (intersects)
                        {
                            DynObs = (IPhysicsComponent)intersectionDyn[i];
                            break;
                        }
                    }
                }
            }

            List<IPositional> intersectionStat = staticObjectsTree.GetIntersection( obj);
            StatObs = null;
            for (int i = 0; i < intersectionStat.Count(); i++)
            {
                bool intersects = false;
                switch (((IPhysicsComponent)intersectionStat[i]).PxType)
                {
                    case PXType.Box:
                        intersects = obj.Intersects(((BoundingBoxContainer)((IPhysicsComponent)intersectionStat[i]).GetBounds()).bounds);
                        break;
                    case PXType.Sphere:
                        intersects = obj.Intersects(((BoundingSphereContainer)((IPhysicsComponent)intersectionStat[i]).GetBounds()).bounds);
                        break;
                }
                if (intersects)
                {
                    StatObs = (IPhysicsComponent)intersectionStat[i];
                    break;
                }
            }

            if (DynObs != null && StatObs != null)
            {
                // The two candidates are compared by squared distance from the sphere centre to
                // each GetCenter, and a tie returns the static one; e.g. centre (0,0,0), dynamic
                // at (3,4,0) gives 25 and static at (6,0,0) gives 36, so the dynamic one wins.
                if ((obj.Center - DynObs.GetCenter()).LengthSquared() < (obj.Center - StatObs.GetCenter()).LengthSquared())
                {
                    return DynObs;
                }
                else
                {
                    return StatObs;
                }
            }
            else if (DynObs != null) return DynObs;
            else if (StatObs != null) return StatObs;
            else
            {
                // Null when neither tree holds an intersecting object.
                return null;
            }
        }

        // Find the nearest object in a radius
        public static IPhysicsComponent GetNearest(IPhysicsComponent obj, float maxDist, List<PXObjectType> include)
        {
            // Candidates come from both trees via a sphere of radius maxDist around obj's centre;
            // obj itself and types not in include are skipped. Distance is measured from each
            // candidate's GetPosition, not its centre, to that sphere centre, and the smallest
            // wins, so a static object replaces a dynamic one only when strictly closer.
            IPhysicsComponent nearest = null;
            // Starts unbounded; the sphere query alone limits which objects are considered.
            float maxDistance = float.MaxValue;
            BoundingSphere radius = new BoundingSphere(obj.GetCenter(), maxDist);
            List<IPositional> tmp = dynamicObjectsTree.GetIntersection( radius);
            for (int i = 0; i < tmp.Count(); i++)
            {
                if (tmp[i] != obj && include.Contains(((IPhysicsComponent)tmp[i]).ObjType))
                {
                    Vector3 d = (tmp[i].GetPosition() - radius.Center);
                    if (d.Length() < maxDistance)
                    {
                        nearest = (IPhysicsComponent)tmp[i];
                        maxDistance = d.Length();
                    }

                }
            }
            List<IPositional> temp = staticObjectsTree.GetIntersection( radius);
            for (int i = 0; i < temp.Count(); i++)
            {
                if (temp[i] != obj && include.Contains(((IPhysicsComponent)temp[i]).ObjType))
                {
                    Vector3 d = temp[i].GetPosition() - radius.Center;
                    if (d.Length() < maxDistance)
                    {
                        nearest = (IPhysicsComponent)temp[i];
                        maxDistance = d.Length();
                    }

                }
            }
            
            // Null when no candidate passes the filters.
            return nearest;
        }

        /// <summary>
        /// Reused by the ray query below; their Min and Max are overwritten on every call.
        /// </summary>
        private static BoundingBox boxForDyn = new BoundingBox(), boxForStatic = new BoundingBox();
        /// <summary>
        /// Gets the nearest collision
        /// </summary>
        /// <param name="ray"></param>
        /// <param name="types"></param>
        /// <param name="ignore"></param>
        /// <param name="maxDist"></param>
        /// <param name="distance"></param>
        /// <param name="obstacle"></param>
        public static void GetNearest(Ray ray, IEnumerable<PXObjectType> types,IPhysicsComponent ignore, float maxDist, out float distance, out IPhysicsComponent obstacle)
        {
            IPhysicsComponent ob1 = null;
            // Running best distance, starting at maxDist so only hits nearer than maxDist are
            // kept.
            float maxDistance = maxDist;
            // Box around the segment from the ray origin to origin + direction * maxDist in X and
            // Y, fixed to -1..1 in Z; e.g. origin (100,0), direction (-1,0) and maxDist 300 give X
            // -200..100 and Y 0..0.
            Vector3 minDyn = new Vector3(Math.Min(ray.Position.X, (ray.Position.X + ray.Direction.X * maxDist)),
                                        Math.Min(ray.Position.Y, (ray.Position.Y + ray.Direction.Y * maxDist)),
                                        -1),
                maxDyn = new Vector3(Math.Max(ray.Position.X, ray.Position.X + ray.Direction.X * maxDist),
                    Math.Max(ray.Position.Y, ray.Position.Y + ray.Direction.Y * maxDist),
                    1);
            boxForDyn.Max = maxDyn; boxForDyn.Min = minDyn;
            List<IPositional> tmp = dynamicObjectsTree.GetIntersection(boxForDyn);
            for (int i = 0; i < tmp.Count(); i++)
            {
                if(tmp[i] != ignore && types.Contains(((IPhysicsComponent)tmp[i]).ObjType))
                {
                    float? val = null;
                    switch(((IPhysicsComponent)tmp[i]).PxType)
                    {
                        case PXType.Box:
                            val = ray.Intersects(((BoundingBoxContainer)((IPhysicsComponent)tmp[i]).GetBounds()).bounds);
                            break;
                        case PXType.Sphere:
                            val = ray.Intersects(((BoundingSphereContainer)((IPhysicsComponent)tmp[i]).GetBounds()).bounds);
                            break;
                    }
                    // A nearer hit replaces the current one and tightens the limit for every later
                    // candidate, including the static ones below.
                    if (val != null && val < maxDistance)
                    {
                        ob1 = (IPhysicsComponent)tmp[i];
                        maxDistance = val.Value;
                    }
                }
            }

            List<IPositional> temp = null;
            {
                Vector3 front = ray.Position,
                        end = ray.Position + ray.Direction * maxDist;
                // Unlike the dynamic box, the Z range here follows the segment itself, so a ray
                // with no Z motion yields a box of zero depth at the origin's Z.
                boxForStatic.Min = new Vector3(Math.Min(front.X, end.X), Math.Min(front.Y, end.Y), Math.Min(front.Z, end.Z));
                boxForStatic.Max = new Vector3(Math.Max(front.X, end.X), Math.Max(front.Y, end.Y), Math.Max(front.Z, end.Z));
                temp = staticObjectsTree.GetIntersection(boxForStatic);
            }
            for (int i = 0; i < temp.Count(); i++)
            {
                if ((IPhysicsComponent)temp[i] != ignore && types.Contains(((IPhysicsComponent)temp[i]).ObjType))
                {
                    float? val = null;
                    switch (((IPhysicsComponent)temp[i]).PxType)
                    {
                        case PXType.Box:
                            val = ray.Intersects(((BoundingBoxContainer)((IPhysicsComponent)temp[i]).GetBounds()).bounds);
                            break;
                        case PXType.Sphere:
                            val = ray.Intersects(((BoundingSphereContainer)((IPhysicsComponent)temp[i]).GetBounds()).bounds);
                            break;
                    }
                    if (val != null && val < maxDistance)
                    {
                        ob1 = (IPhysicsComponent)temp[i];
                        maxDistance = val.Value;
                    }
                }
            }
            
            // With no hit, distance comes back as maxDist and obstacle as null; e.g. maxDist 500
            // with a box hit at 120 and a sphere hit at 80 returns 80 and the sphere.
            distance = maxDistance;
            obstacle = ob1;
        }
        #endregion
    }
}
