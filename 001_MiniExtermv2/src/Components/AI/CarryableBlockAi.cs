/*
 * Drives a carryable block each frame. The first update in which the block reports being carried
 * moves its graphic to the FRONT2 layer and turns off its collisions. While the block is carried
 * or thrown, it drops a trail particle each time it has moved more than 20 units since the last
 * one. Position queries are answered from the block itself.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Components.NPC;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Components.Player;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.AI
{
    public class CarryableBlockAi : IAiComponent
    {
        public CarryableBlockAi(IGraphicsComponent img, PxCarryableBlock block)
        {
            this.block = block;
            carriedInPreviousUpdate = false;
            this.img = img;
        }

        public override Vector3 GetPosition()
        {
            return block.Position;
        }

        public override void Register() { base.Register(); }

        public override void UnRegister() { base.UnRegister(); }

        public override void Update(GameTime time)
        {
            // carriedInPreviousUpdate is set to true here and never set back to false, so the
            // layer and collision change happens once for the life of this component.
            if (block.BeingCarried && !carriedInPreviousUpdate)
            {
                carriedInPreviousUpdate = true;
                img.Layer = GRAPHICS_LAYER.FRONT2;
                block.IsCollideable = false;
            }

            if (block.BeingCarried || block.Thrown)
            {
                // prevPos starts as the zero vector, so the first check measures from the origin.
                // After that it measures from where the last particle was dropped, so particles
                // are spaced at least 20 units apart.
                if ((prevPos - block.Position).Length() > 20)
                {
                    // The particle is placed 40 units toward negative Y from the block's center,
                    // not at the block's origin.
                    ParticleEmitterFactory.PotTrailSpot(block.GetCenter() + new Vector3(0, -40, 0));
                    prevPos = block.Position;
                }
            }
            
        }

        public override void ProcessMessage(MiniExterm_v2.Subsystems.GameController.IMessage message) { }

        private IGraphicsComponent img;
        private bool carriedInPreviousUpdate;

        private PxCarryableBlock block;

        private Vector3 prevPos;
    }
}
