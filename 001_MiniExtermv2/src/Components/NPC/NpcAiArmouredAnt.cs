using MiniExterm_v2.Constants;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.NPC
{
    /// <summary>
    /// The armoured ant walks like a regular ant and chases the player it detects
    /// </summary>
    public class NpcAiArmouredAnt : NpcAiChaseBase
    {
        public NpcAiArmouredAnt(Entity entity, PositionInformationComponent posInfo,
            NpcStateArmouredAnt state, NpcAnimation animation, IPhysicsComponent phys,
            NpcHealth health, NpcDetectionRadius detector) :
            base(entity, posInfo, state, animation, phys, health, detector)
        {
        }

        public override void ProcessMessage(IMessage message)
        {
            ProcessMessage(message, NpcConstants.ArmouredAntDamage);
        }
    }
}
