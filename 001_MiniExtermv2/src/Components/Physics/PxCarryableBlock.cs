/*
 * Static box collider that can be picked up. While it is flagged as carried or thrown it reports
 * no overlap with anything; otherwise it tests like its base class. It also keeps its owning
 * Entity and exposes the shared position object, along with a Position property that reads and
 * writes through that object.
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
using MiniExterm_v2.Entities;
#endregion

namespace MiniExterm_v2.Components.Physics
{
    public class PxCarryableBlock : PxStaticBlock
    {
        private bool beingCarried;
        private bool thrown;
        private Entity entity;

        public PxCarryableBlock(Entity entity, PositionInformationComponent posInfo, BoundingBox bbox) :
            base(posInfo, bbox)
        {
            beingCarried = false;
            thrown = false;
            carryable = true;
            this.entity = entity;
        }

        public bool BeingCarried
        {
            get { return beingCarried; }
            set { beingCarried = value; }
        }
        public bool Thrown
        {
            get { return thrown; }
            set { thrown = value; }
        }
        /// <summary>
        /// Either flag on its own is enough to switch collision off.
        /// </summary>
        public override bool CollidesWith(IPhysicsComponent c)
        {
            if (!beingCarried && !thrown)
                return (base.CollidesWith(c));
            return false;
        }
        /// <summary>
        /// Writes go into the shared PositionInformationComponent, so the base class rebuilds its
        /// cached bounds on the next GetBounds call.
        /// </summary>
        public Vector3 Position
        {
            get { return positionInformation.Position; }
            set { positionInformation.Position = value; }
        }

        public Entity GetEntity
        {
            get { return entity; }
        }
        public PositionInformationComponent PositionInfo
        {
            get { return positionInformation; }
        }
    }
}
