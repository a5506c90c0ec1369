/*
 * Specializes the basic NPC AI only by the damage it passes to the collision handler.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Components.NPC
{
    public class NpcAiNormalAnt : NpcAiBasic
    {
        public NpcAiNormalAnt(Entity entity, PositionInformationComponent pos, NpcState state, NpcAnimation anim, IPhysicsComponent phys, NpcHealth health, Vector2 walkTime, Vector2 waitTime) 
            : base (entity, pos, state, anim, phys, health, walkTime, waitTime)
        {
        }

        public override void ProcessMessage(IMessage message)
        {
            // Routes every message into the shared handler with the normal ant's damage value from
            // NpcConstants.
            ProcessMessage(message, Constants.NpcConstants.NormalAntDamage);
        }
    }
}
