/*
 * Assembles a fireball entity from components that share one PositionInformationComponent: a
 * four-frame animation, linear movement, fireball physics, fireball AI and a flight sound, and
 * returns it to the caller.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Entities
{
    public class ProjectileFactory
    {
        public static Entity FireBall(Vector3 position, Vector3 direction, IPhysicsComponent sender)
        {
            Entity ent = new Entity();

            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = position;
            ent.AddComponent(posInfo);

            var texture = ContentLoader.Load<Texture2D>("Particles/FireBall/fireball_v3");
            // Frame size is a quarter of the texture width by its full height, so the sheet holds
            // four frames side by side.
            AnAnimation anim = new AnAnimation(posInfo, texture, new Vector2(texture.Width / 4, texture.Height), 100, 4, true, GRAPHICS_LAYER.MAIN);
            ent.AddComponent(anim);

            // Heads toward position + direction * 1000, so the travel distance scales with the
            // length of direction; a unit vector gives 1000 units.
            LinearMovementComponent mov = new LinearMovementComponent(ent, posInfo, posInfo.Position, posInfo.Position + direction * 1000, 0, 2000, false, true);
            mov.IsPositionIndependant = true;
            ent.AddComponent(mov);

            // Collision sphere of radius 24 offset by -32 on Y; sender is handed to both the
            // physics and the AI component.
            PxFireBall px = new PxFireBall(ent, posInfo, new BoundingSphere(new Vector3(0,-32,0), 24), sender);
            ent.AddComponent(px);


            AiFireBall ai = new AiFireBall(px, sender, ent);
            ent.AddComponent(ai);

            AudioBackground audio = new AudioBackground(posInfo, AudioManager.GetCue("FireballFly"));
            ent.AddComponent(audio);

            return ent;

        }
    }
}
