/*
 * Uses a static physics sphere as a detection area for an NPC. It is not moveable, pushable,
 * carryable or collideable. The physics CollidesWith call only records whether an object of a
 * listed type overlaps the sphere, and where that object's center is.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Physics;

namespace MiniExterm_v2.Components.NPC
{
    public class NpcDetectionRadius : PxStaticSphere
    {
        List<PXObjectType> actors;
        NpcState state;
        NpcHealth health;
        public bool StopOnLowHealth { get; set; }

        public bool Detected { get; set; }
        public Vector3 Target { get; private set; }

        public NpcDetectionRadius(PositionInformationComponent posInfo, NpcState state, NpcHealth health, BoundingSphere s, List<PXObjectType> actors, bool stopOnLowHealth)
            :
            base(posInfo, s)
        {
            this.health = health;
            carryable = false;
            objType = PXObjectType.DetectionTrigger;
            moveable = false;
            pushable = false;
            this.actors = actors;
            this.state = state;
            collideable = false;
            StopOnLowHealth = stopOnLowHealth;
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
        /// Always returns false, so the physics system never resolves a contact with this sphere.
        /// Detected is set here but never cleared, so it stays true after the target leaves. With
        /// several matching objects, Target holds the center of the last one checked.
        /// </summary>
        public override bool CollidesWith(IPhysicsComponent c)
        {
            if (base.CollidesWith(c))
            {
                foreach (PXObjectType o in actors)
                {
                    if (c.ObjType == o)
                    {
                        Detected = true;
                        Target = c.GetCenter();
                    }
                }
            }
            return false;
        }

        public override void ResolveCollision(IPhysicsComponent iPhysicsComponent)
        {
            return;
        }

        public override void ProcessMessage(Subsystems.GameController.IMessage message)
        {
        }
    }
}
