/*
 * Renders the slots of an AiParticles through the shared sprite batch. Each live slot is drawn at
 * its X,Y position plus Offset, with its rotation and scale, tinted by the component Alpha times
 * the particle's alpha. A texture is picked at random for each slot index in the constructor, so a
 * slot keeps its texture when it respawns. Update and messages do nothing; the simulation runs in
 * AiParticles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.Graphics
{
    /// <summary>
    /// Draws the live particles of an AiParticles at their (absolute) positions plus Offset,
    /// each slot with a texture picked at random. posInfo only places the component for sorting.
    /// </summary>
    public class GxParticles : IGraphicsComponent
    {
        private static Random random = new Random();

        private AiParticles source;
        private Texture2D[] textures;
        private int[] textureIndex;

        public GxParticles(PositionInformationComponent posInfo, GRAPHICS_LAYER layer, AiParticles source, int count, Texture2D[] textures)
            : base(posInfo, layer)
        {
            this.source = source;
            this.textures = textures;
            this.Offset = Vector2.Zero;

            // Keeping at least one entry means the modulo when drawing never divides by zero. When
            // count is below the number of slots, indices wrap and slots share textures. textures
            // needs at least one entry.
            textureIndex = new int[Math.Max(count, 1)];
            for (int i = 0; i < textureIndex.Length; i++)
                textureIndex[i] = random.Next(textures.Length);
        }

        public override void Draw(GameTime time)
        {
            AiParticles.Particle[] particles = source.Particles;
            for (int i = 0; i < particles.Length; i++)
            {
                AiParticles.Particle p = particles[i];
                if (!p.Alive)
                    continue;

                Texture2D texture = textures[textureIndex[i % textureIndex.Length]];
                Vector2 position = new Vector2(p.Position.X, p.Position.Y) + Offset;
                // Centring the origin makes rotation and scale act around the particle's position.
                Vector2 origin = new Vector2(texture.Width / 2f, texture.Height / 2f);

                GraphicsEngine.spriteBatch.Draw(texture, position, null, Color.White * (Alpha * p.Alpha), p.Rotation, origin, p.Scale, SpriteEffects.None, 0);
            }
        }

        public override void Update(GameTime time)
        {
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
