/*
 * Shows one animation out of a list at a time by setting its Alpha to 1 and the rest to 0, and
 * every changeTime milliseconds hides the current one and shows a randomly chosen one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.NPC
{
    public class NpcAnChanger:IAiComponent
    {
        static Random rand = new Random(DateTime.Now.Millisecond);
        List<NpcAnimation> animations;
        double changeTime, elapsed;
        int current;

        public NpcAnChanger(List<NpcAnimation> anim, double changeTime)
        {
            this.animations = anim;
            this.changeTime = changeTime;
            this.elapsed = 0;
            this.current = 0;

            // The list must not be empty: indexing with current 0 right after the loop throws on
            // an empty list.
            for (int i = 0; i < animations.Count; i++)
            {
                animations[i].Alpha = 0;
            }
            animations[current].Alpha = 1;

        }

        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }

        public override void Update(GameTime time)
        {
            this.elapsed += time.ElapsedGameTime.Milliseconds;
            if (elapsed > changeTime)
            {
                elapsed = 0;
                animations[current].Alpha = 0;
                // The pick may repeat the current index, so the same animation can stay visible;
                // any time past changeTime is dropped by the reset above.
                current = rand.Next(0, animations.Count);
                animations[current].Alpha = 1;
            }
        }

        public override void ProcessMessage(IMessage message)
        {
        }

    }
}
