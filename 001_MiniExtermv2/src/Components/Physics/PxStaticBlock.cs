/*
 * Fixed box collider: it reports overlap with boxes and spheres, but its ResolveCollision does
 * nothing, so it never moves itself on contact. Its bounds are the local box offset by the shared
 * position. They are cached in one reused container and recomputed only when the position differs
 * from the one last used.
 */
#region Using Statements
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
    /// <summary>
    /// Represents a static block of collision. The object cannot be moved and "blocks" the
    /// path to the <see cref="IPhysicsComponent"/>.
    /// </summary>
    public class PxStaticBlock : IPhysicsComponent
    {
        private BoundingBoxContainer container;
        private BoundingBox bbox;
        private Vector3 prevPos;

        public PxStaticBlock(PositionInformationComponent posInfo, BoundingBox bbox) :
            base(posInfo, false, PXType.Box)
        {
            // NaN makes the first GetBounds call recompute, because NaN never compares equal and
            // the inequality check is therefore true.
            prevPos = new Vector3(float.NaN);
            this.bbox = bbox;
            container = new BoundingBoxContainer();
            container.bounds = new BoundingBox();
        }

        #region Override methods
        /// <summary>
        /// Example: local box (-8,-8,0)-(8,8,0) at position (40,40,0) gives (32,32,0)-(48,48,0); a
        /// later call at the same position returns the stored values unchanged.
        /// </summary>
        public override object GetBounds()
        {
            if (prevPos != positionInformation.Position)
            {
                container.bounds.Min = bbox.Min + positionInformation.Position;
                container.bounds.Max = bbox.Max + positionInformation.Position;
                prevPos = positionInformation.Position;
            }
            return (container);
        }
        public override Vector3 GetCenter()
        {
            BoundingBox def = (((BoundingBoxContainer)GetBounds()).bounds);
            return (new Vector3(def.Max.X - def.Min.X, def.Max.Y - def.Min.Y, def.Max.Z - def.Min.Z) / 2) + def.Min;
        }
        public override void Update(GameTime time)
        { }
        /// <summary>
        /// Other PXType values report no overlap, and a partner's GetBounds must return the
        /// container matching its type.
        /// </summary>
        public override bool CollidesWith(IPhysicsComponent c)
        {
            if (c.PxType == PXType.Box)
            {
                return ((BoundingBoxContainer)GetBounds()).bounds.Intersects(((BoundingBoxContainer)c.GetBounds()).bounds);
            }
            else if (c.PxType == PXType.Sphere)
            {
                //box with sphere

                bool ret = ((BoundingBoxContainer)GetBounds()).bounds.Intersects(((BoundingSphereContainer)c.GetBounds()).bounds);
                return (ret);
            }

            return false;
        }
        public override void ResolveCollision(IPhysicsComponent c)
        { }

        public override void ProcessMessage(IMessage message)
        { }
        #endregion
        
    }
}
