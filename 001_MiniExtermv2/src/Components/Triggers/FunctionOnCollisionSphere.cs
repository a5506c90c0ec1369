/*
 * A static physics sphere used as a trigger volume. Its collideable flag is false and
 * ResolveCollision does nothing. Instead, CollidesWith calls the supplied delegate with the stored
 * parameter list when an object of a listed type overlaps the sphere. The delegate therefore runs
 * on every overlap test that matches, unless oneShot is set, in which case triggered latches after
 * the first call and the sphere never fires again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.Physics;
using System.Collections.Generic;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Triggers
{
    public class FunctionOnCollisionSphere : PxStaticSphere
    {
        Function func;
        bool oneShot;
        bool triggered;
        IList<object> param;
        List<PXObjectType> actors;

        public delegate void Function(IList<object> param);

        public FunctionOnCollisionSphere(PositionInformationComponent posInfo, BoundingSphere sphere, Function func, IList<object> param, List<PXObjectType> actors, bool oneShot)
            : base(posInfo, sphere)
        {
            carryable = false;
            objType = PXObjectType.TriggerVolume;
            moveable = false;
            pushable = false;
            this.func = func;
            this.oneShot = oneShot;
            this.actors = actors;
            triggered = false;
            collideable = false;

            this.param = param;
        }

        public override void Register()
        {
            base.Register();
        }

        public override void UnRegister()
        {
            base.UnRegister();
        }

        /// <summary>
        /// Returns true only when the function was actually called. An overlap with an unlisted
        /// type, or any overlap after a one-shot has fired, reports no collision.
        /// </summary>
        public override bool CollidesWith(IPhysicsComponent c)
        {
            if (base.CollidesWith(c) && !triggered)
            {
                // The loop stops at the first matching type, so duplicate entries do not call the
                // function twice. An empty actors list means the trigger never fires.
                foreach (var actor in actors)
                {
                    if (c.ObjType == actor)
                    {
                        func(param);
                        if (oneShot)
                        {
                            triggered = true;
                        }
                        return true;
                    }
                }
            }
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
