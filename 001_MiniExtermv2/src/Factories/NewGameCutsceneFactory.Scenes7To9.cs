/*
 * Builds the entity lists for scenes 7 to 9 of the new-game cutscene. Building them starts
 * nothing; each entity acts through components keyed to integer event numbers. Those numbers chain
 * the scenes: scene 7's timer is built with its scene value and 9, scene 8's with 9 and 10, and
 * scene 9's with 10 and 13. Each entity also carries a DeleteOnEvent with the last number it
 * needs. Scene 9's images start at Alpha 0, and each is paired with a GxShowOnEvent on 10.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Components.NPC;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Factories
{
    public partial class NewGameCutsceneFactory
    {
        private static List<Entity> Scene7()
        {
            List<Entity> scene = new List<Entity>();

#region Scene 7

            // SCENE STATE CHANGE

            Entity timerEnt = new Entity();

            // Built with the scene 7 value, 1000 and 9. The number 9 is also what scene 8's
            // particles and timer are built with.
            EventTimerOnEvent eventSceneChange = new EventTimerOnEvent(
                (int)CUTSCENE_LIST.SCENE_7, 1000, 9, false);
            // Deleted on 9, the same number its own timer is built to produce.
            DeleteOnEvent deleteTimerEnt = new DeleteOnEvent(timerEnt, 9);

            timerEnt.AddComponent(eventSceneChange);
            timerEnt.AddComponent(deleteTimerEnt);

            scene.Add(timerEnt);
#endregion

            return scene;
        }

        private static List<Entity> Scene8()
        {
            List<Entity> scene = new List<Entity>();

#region Scene 8

            // Speed lines
            Entity linesEnt = new Entity();

            // The particles are keyed to 9 and deleted on 10, so they span scene 8's two timer
            // numbers.
            ParticlesOnEvent linesParticles = new ParticlesOnEvent(9, ParticleEmitterFactory.NewGameScene8);
            DeleteOnEvent deleteLines = new DeleteOnEvent(linesEnt, 10);

            linesEnt.AddComponent(linesParticles);
            linesEnt.AddComponent(deleteLines);

            scene.Add(linesEnt);

            // SCENE STATE CHANGE

            Entity timerEnt = new Entity();

            // Built with 9, 4000 and 10. The number 10 is what every scene 9 show, move and fade
            // component is keyed to.
            EventTimerOnEvent eventSceneChange = new EventTimerOnEvent(
                9, 4000, 10, false);
            DeleteOnEvent deleteTimerEnt = new DeleteOnEvent(timerEnt, 10);

            timerEnt.AddComponent(eventSceneChange);
            timerEnt.AddComponent(deleteTimerEnt);

            scene.Add(timerEnt);
#endregion

            return scene;
        }

        private static List<Entity> Scene9()
        {
            List<Entity> scene = new List<Entity>();

#region Scene 9

            // Cutscene - Swarm coming at the player camera
            Entity swarmEnt = new Entity();

            PositionInformationComponent swarmPos = new PositionInformationComponent();
            // (960,1080) is half of a 1920 width and the full 1080 height. The full-screen black
            // overlay below uses the same point, and this image is drawn with a (0,-238) offset.
            swarmPos.Position = new Vector3(960, 1080, 0);
            Texture2D swarmTex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene9/bg");
            GxStaticImage swarmImg = new GxStaticImage(swarmPos, swarmTex, new Vector2(swarmTex.Width, swarmTex.Height), swarmTex.Bounds, GRAPHICS_LAYER.BACK3, false, new Vector2(0, -238));

            swarmImg.Alpha = 0.0f;
            // The swarm image itself is added to the entity later, together with swarmPos, after
            // the lines components.
            GxShowOnEvent showSwarm = new GxShowOnEvent(swarmImg, 10);
            swarmEnt.AddComponent(showSwarm);

            PositionInformationComponent linesPos = new PositionInformationComponent();
            linesPos.Position = new Vector3(960, 1080, 0);
            swarmEnt.AddComponent(linesPos);
            Texture2D linesTex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene9/lines");
            GxStaticImage linesImg = new GxStaticImage(linesPos, linesTex, new Vector2(linesTex.Width, linesTex.Height), linesTex.Bounds, GRAPHICS_LAYER.BACK2, false, new Vector2(0, -238));
            linesImg.Alpha = 0.0f;
            swarmEnt.AddComponent(linesImg);
            GxShowOnEvent showLines = new GxShowOnEvent(linesImg, 10);
            swarmEnt.AddComponent(showLines);

            // The rectangle is centered on the lines position: origin (955,1075), size 10 × 10,
            // which spans 5 px either side of (960,1080).
            GxShakeOnEvent linesShake = new GxShakeOnEvent(linesPos, new Rectangle((int)linesPos.Position.X - 5, (int)linesPos.Position.Y - 5, 10, 10), 10);
            swarmEnt.AddComponent(linesShake);

            // Deleted on 13, the number the scene's final timer is built to produce.
            DeleteOnEvent deleteSwarm = new DeleteOnEvent(swarmEnt, 13);
            swarmEnt.AddComponent(deleteSwarm);

            swarmEnt.AddComponent(swarmPos);
            swarmEnt.AddComponent(swarmImg);

            scene.Add(swarmEnt);

            // Alex Subtitle
            Entity AlexEnt = new Entity();
            Texture2D AlexTex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene9/alex");
            PositionInformationComponent AlexPos = new PositionInformationComponent();
            // X is half the texture width plus 75; for a 400 px wide texture, that gives 275.
            AlexPos.Position = new Vector3(AlexTex.Width / 2 + 75, 842, 0);
            AlexEnt.AddComponent(AlexPos);
            GxStaticImage AlexImg = new GxStaticImage(AlexPos, AlexTex, new Vector2(AlexTex.Width, AlexTex.Height), AlexTex.Bounds, GRAPHICS_LAYER.FRONT3);
            AlexImg.Alpha = 0.0f;
            AlexEnt.AddComponent(AlexImg);

            // The subtitle is keyed to 10, with 1000 and 4000 + 2000 = 6000.
            CommonEntityFactory.AddSubtitle(AlexEnt, "Alex: Now let's go get my house back!", 
                10,
                1000, 4000 + 2000);

            GxShowOnEvent showAlex = new GxShowOnEvent(AlexImg, 10);
            AlexEnt.AddComponent(showAlex);

            scene.Add(AlexEnt);

            // Armoured
            Entity armouredEnt = new Entity();
            Texture2D armouredTex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene9/armoured");
            PositionInformationComponent armouredPos = new PositionInformationComponent();
            armouredPos.Position = new Vector3(800, 700, 0);
            armouredEnt.AddComponent(armouredPos);
            GxStaticImage armouredImg = new GxStaticImage(armouredPos, armouredTex, new Vector2(armouredTex.Width, armouredTex.Height), armouredTex.Bounds, GRAPHICS_LAYER.MAIN);
            armouredImg.Alpha = 0.0f;
            armouredEnt.AddComponent(armouredImg);

            GxShowOnEvent showArmoured = new GxShowOnEvent(armouredImg, 10);
            armouredEnt.AddComponent(showArmoured);

            // Moves from the current position by (-100,100), so (800,700) becomes (700,800). The
            // arguments 0 and 9000 are shared by every movement in this scene.
            EventLinearMovement armouredMove = new EventLinearMovement(
                armouredEnt, 10,
                armouredPos,
                armouredPos.Position, armouredPos.Position + new Vector3(-100, 100, 0),
                0,
                9000);
            armouredEnt.AddComponent(armouredMove);

            DeleteOnEvent deleteArmoured = new DeleteOnEvent(armouredEnt, 13);
            armouredEnt.AddComponent(deleteArmoured);

            scene.Add(armouredEnt);

            // Fire

            Entity fireEnt = new Entity();
            Texture2D fireTex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene9/fire");
            PositionInformationComponent firePos = new PositionInformationComponent();
            firePos.Position = new Vector3(1050, 675, 0);
            fireEnt.AddComponent(firePos);
            GxStaticImage fireImg = new GxStaticImage(firePos, fireTex, new Vector2(fireTex.Width, fireTex.Height), fireTex.Bounds, GRAPHICS_LAYER.MAIN);
            fireImg.Alpha = 0.0f;
            fireEnt.AddComponent(fireImg);

            GxShowOnEvent showFire = new GxShowOnEvent(fireImg, 10);
            fireEnt.AddComponent(showFire);

            // (1050,675) becomes (1025,725).
            EventLinearMovement fireMove = new EventLinearMovement(
                fireEnt, 10,
                firePos,
                firePos.Position, firePos.Position + new Vector3(-25, 50, 0),
                0,
                9000);
            fireEnt.AddComponent(fireMove);

            DeleteOnEvent deleteFire = new DeleteOnEvent(fireEnt, 13);
            fireEnt.AddComponent(deleteFire);

            scene.Add(fireEnt);

            // Normal duck

            Entity normalEnt = new Entity();
            Texture2D normalTex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene9/normal");
            PositionInformationComponent normalPos = new PositionInformationComponent();
            normalPos.Position = new Vector3(1300, 725, 0);
            normalEnt.AddComponent(normalPos);
            GxStaticImage normalImg = new GxStaticImage(normalPos, normalTex, new Vector2(normalTex.Width, normalTex.Height), normalTex.Bounds, GRAPHICS_LAYER.MAIN);
            normalImg.Alpha = 0.0f;
            normalEnt.AddComponent(normalImg);

            GxShowOnEvent showNormal = new GxShowOnEvent(normalImg, 10);
            normalEnt.AddComponent(showNormal);

            // (1300,725) becomes (1300,825), moving along Y only.
            EventLinearMovement normalMove = new EventLinearMovement(
                normalEnt, 10,
                normalPos,
                normalPos.Position, normalPos.Position + new Vector3(0, 100, 0),
                0,
                9000);
            normalEnt.AddComponent(normalMove);

            DeleteOnEvent deleteNormal = new DeleteOnEvent(normalEnt, 13);
            normalEnt.AddComponent(deleteNormal);

            scene.Add(normalEnt);


            // Soldier duck

            Entity soldierEnt = new Entity();
            Texture2D soldierTex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene9/soldier");
            PositionInformationComponent soldierPos = new PositionInformationComponent();
            soldierPos.Position = new Vector3(1600, 650, 0);
            soldierEnt.AddComponent(soldierPos);
            GxStaticImage soldierImg = new GxStaticImage(soldierPos, soldierTex, new Vector2(soldierTex.Width, soldierTex.Height), soldierTex.Bounds, GRAPHICS_LAYER.MAIN);
            soldierImg.Alpha = 0.0f;
            soldierEnt.AddComponent(soldierImg);

            GxShowOnEvent showSoldier = new GxShowOnEvent(soldierImg, 10);
            soldierEnt.AddComponent(showSoldier);
            
            // (1600,650) becomes (1675,725).
            EventLinearMovement soldierMove = new EventLinearMovement(
                soldierEnt, 10,
                soldierPos,
                soldierPos.Position, soldierPos.Position + new Vector3(75, 75, 0),
                0,
                9000);
            soldierEnt.AddComponent(soldierMove);

            DeleteOnEvent deleteSoldier = new DeleteOnEvent(soldierEnt, 13);
            soldierEnt.AddComponent(deleteSoldier);

            scene.Add(soldierEnt);


            // Game fly 1

            Entity flyEnt1 = new Entity();
            Texture2D flyTex1 = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene9/fly");
            PositionInformationComponent flyPos1 = new PositionInformationComponent();
            flyPos1.Position = new Vector3(780, 400, 0);
            flyEnt1.AddComponent(flyPos1);
            GxStaticImage flyImg1 = new GxStaticImage(flyPos1, flyTex1, new Vector2(flyTex1.Width, flyTex1.Height), flyTex1.Bounds, GRAPHICS_LAYER.MAIN);
            flyImg1.Alpha = 0.0f;
            flyEnt1.AddComponent(flyImg1);

            GxShowOnEvent showFly1 = new GxShowOnEvent(flyImg1, 10);
            flyEnt1.AddComponent(showFly1);

            // (780,400) becomes (705,450).
            EventLinearMovement flyMove1 = new EventLinearMovement(
                flyEnt1, 10,
                flyPos1,
                flyPos1.Position, flyPos1.Position + new Vector3(-75, 50, 0),
                0,
                9000);
            flyEnt1.AddComponent(flyMove1);

            DeleteOnEvent deleteFly1 = new DeleteOnEvent(flyEnt1, 13);
            flyEnt1.AddComponent(deleteFly1);

            scene.Add(flyEnt1);

            // Game fly 2

            Entity flyEnt2 = new Entity();
            Texture2D flyTex2 = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene9/fly");
            PositionInformationComponent flyPos2 = new PositionInformationComponent();
            flyPos2.Position = new Vector3(1450, 380, 0);
            flyEnt2.AddComponent(flyPos2);
            GxStaticImage flyImg2 = new GxStaticImage(flyPos2, flyTex2, new Vector2(flyTex2.Width, flyTex2.Height), flyTex2.Bounds, GRAPHICS_LAYER.MAIN);
            flyImg2.Alpha = 0.0f;
            flyEnt2.AddComponent(flyImg2);

            GxShowOnEvent showFly2 = new GxShowOnEvent(flyImg2, 10);
            flyEnt2.AddComponent(showFly2);

            // (1450,380) becomes (1525,430), the X-mirror of the first fly's move.
            EventLinearMovement flyMove2 = new EventLinearMovement(
                flyEnt2, 10,
                flyPos2,
                flyPos2.Position, flyPos2.Position + new Vector3(75, 50, 0),
                0,
                9000);
            flyEnt2.AddComponent(flyMove2);

            DeleteOnEvent deleteFly2 = new DeleteOnEvent(flyEnt2, 13);
            flyEnt2.AddComponent(deleteFly2);

            scene.Add(flyEnt2);

            // FadeIn
            Entity fadeInEnt = new Entity();

            PositionInformationComponent fadeInPos = new PositionInformationComponent();
            fadeInPos.Position = new Vector3(960, 1080, 0); // screen pos

            Texture2D blackTex = null;
            GxStaticImage blackImg = null;
            // A 1 × 1 opaque black texture made at runtime with no content path. The GxStaticImage
            // size argument stretches it to 1920 × 1080.
            blackTex = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            blackTex.SetData(new Color[] { new Color(0f, 0f, 0f, 1f) });
            blackImg = new GxStaticImage(fadeInPos, blackTex, new Vector2(1920, 1080), blackTex.Bounds, GRAPHICS_LAYER.FRONT3, true);
            blackImg.Alpha = 0.0f;
            
            // Keyed to 10; 8500 and 500 sum to 9000, the same figure the movements use.
            GxLinearFadeInOnEvent blackFade = new GxLinearFadeInOnEvent(10, blackImg, 8500, 500);
            // This is the only component in these scenes flagged IsSystemComponent.
            blackFade.IsSystemComponent = true;
            DeleteOnEvent blackDelete = new DeleteOnEvent(fadeInEnt, 13);

            fadeInEnt.AddComponent(blackDelete);
            fadeInEnt.AddComponent(blackFade);
            fadeInEnt.AddComponent(fadeInPos);
            fadeInEnt.AddComponent(blackImg);

            scene.Add(fadeInEnt);

            // MENU STATE CHANGE

            Entity menuEnt = new Entity();

            // Built with 10, 10000 and 13. The number 13 is what every DeleteOnEvent built in this
            // scene uses, including this entity's own.
            EventTimerOnEvent eventSceneChange = new EventTimerOnEvent(
                10, 10000, 13, false);
            DeleteOnEvent deleteMenuEnt = new DeleteOnEvent(menuEnt, 13);

            menuEnt.AddComponent(eventSceneChange);
            menuEnt.AddComponent(deleteMenuEnt);

            scene.Add(menuEnt);
#endregion

            return scene;
        }
    }
}
