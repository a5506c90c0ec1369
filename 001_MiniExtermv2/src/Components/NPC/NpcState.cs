using MiniExterm_v2.Constants;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.NPC
{
    /// <summary>
    /// What an NPC is doing, which way it faces and how fast it moves (px/s).
    /// Shared by its AI, animation, health, detector and audio components.
    /// </summary>
    public class NpcState : IComponent
    {
        public Action state;
        public Direction direction;
        public float speedModifier;

        /// <summary>
        /// A new NPC stands idle facing down; its AI starts it walking.
        /// </summary>
        public NpcState()
        {
            state = Action.IDLE;
            direction = Direction.DOWN;
            speedModifier = NpcConstants.AntWalkSpeed;
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
