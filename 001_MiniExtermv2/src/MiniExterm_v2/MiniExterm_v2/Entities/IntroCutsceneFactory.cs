using System;
using System.Collections.Generic;
using MiniExterm_v2.Components.Screens;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Components.Geometry;
using MiniExterm_v2.Components.Font;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Text;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Components.Sprite;
using MiniExterm_v2.Merchandise;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Components.Collision;
using MiniExterm_v2.Components.Physx;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems;
using MiniExterm_v2.Components.Color;
using MiniExterm_v2.Components.Particles;
using MiniExterm_v2.Subsystems.Profiling;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Menu;
using MiniExterm_v2.Subsystems.Particles;
using MiniExterm_v2.Components.Support;
using MiniExterm_v2.Subsystems.Random;
using MiniExterm_v2.Subsystems.Map;

namespace MiniExterm_v2.Entities
{
    public partial class IntroCutsceneFactory
    {
        public static List<Entity> CutSceneIntroduction()
        {
            GraphicsEngine.camera.Reset();

            List<Entity> cutscene = new List<Entity>();

            cutscene.Add(CommonEntityFactory.WideScreenBars());

            #region UNIVERSAL_COMPONENTS
            Entity uvc = new Entity();

            EventTimerOnEvent ceto = new EventTimerOnEvent(
                3,
                0,
                1,
                true);

            ceto.IsSystemComponent = true;

            EVNTCameraResetOnEvent cresetOEvent = new EVNTCameraResetOnEvent(1);

            uvc.AddComponent(ceto);
            uvc.AddComponent(cresetOEvent);

            cutscene.Add(uvc);
            #endregion

            #region INTRO_CUTSCENE_SCENE_COMPONENTS

            cutscene.AddRange(CutSceneIntroduction_Scene1());
            cutscene.AddRange(CutSceneIntroduction_Scene2());
            cutscene.AddRange(CutSceneIntroduction_Scene3());
            cutscene.AddRange(CutSceneIntroduction_Scene4());
            cutscene.AddRange(CutSceneIntroduction_Scene5());
            cutscene.AddRange(CutSceneIntroduction_Scene6());
            cutscene.AddRange(CutSceneIntroduction_Scene7());
            cutscene.AddRange(CutSceneIntroduction_Scene8());
            cutscene.AddRange(CutSceneIntroduction_Scene9());
            cutscene.AddRange(CutSceneIntroduction_Scene10());
            cutscene.AddRange(CutSceneIntroduction_Scene11());

            #endregion

            #region MENU_LOAD_COMPONENTS

            Entity loadMenu = new Entity();

            EventScreenChange eventScreenChangeLMC =
                new EventScreenChange(13,
                    new MainMenuScreen());

            PositionInformationComponent posInfoLMC = new PositionInformationComponent();
            posInfoLMC.Position = new Vector3(Constants.SCREEN_WIDTH/2f, Constants.SCREEN_HEIGHT, 0);
            Vector2 imgSizeLMC = new Vector2(Constants.SCREEN_WIDTH, Constants.SCREEN_HEIGHT);

            InRawChangeScreen inRawClickChangeLMC = new
                InRawChangeScreen(InputEngine.Action.Ok, new MainMenuScreen());

            AudioBackground ab = new AudioBackground(posInfoLMC, AudioManager.GetCue("IntroCutScene"), 1000);

            loadMenu.AddComponent(ab);
            loadMenu.AddComponent(posInfoLMC);
            loadMenu.AddComponent(inRawClickChangeLMC);
            loadMenu.AddComponent(eventScreenChangeLMC);

            #endregion

            cutscene.Add(loadMenu);

            TriggerEventMessage temissionEvent =
                new TriggerEventMessage
                (2);

            TriggerEventMessage temissionEvent2 =
                new TriggerEventMessage
                (3);

            TriggerEventMessage temissionEvent3 =
                new TriggerEventMessage
                (4);

            TriggerEventMessage temissionEvent4 =
                new TriggerEventMessage
                (5);

            TriggerEventMessage temissionEvent5 =
                new TriggerEventMessage
                (6);

            TriggerEventMessage temissionEvent6 =
                new TriggerEventMessage
                (7);

            TriggerEventMessage temissionEvent7 =
                new TriggerEventMessage
                (8);

            TriggerEventMessage temissionEvent8 =
                new TriggerEventMessage
                (9);

            TriggerEventMessage temissionEvent9 =
                new TriggerEventMessage
                (10);

            TriggerEventMessage temissionEvent10 =
                new TriggerEventMessage
                (11);

            TriggerEventMessage temissionEvent11 =
                new TriggerEventMessage
                (12);

            TriggerEventMessage temissionEvent12 =
                new TriggerEventMessage
                (13);

            GameController.AddMessage(temissionEvent);

            return cutscene;
        }

        private static List<Entity> CutSceneIntroduction_Scene1()
        {
            List<Entity> cutscene = new List<Entity>();

            GraphicsEngine.camera.Position = new Vector3((Constants.SCREEN_WIDTH / 2f) - 224, (Constants.SCREEN_HEIGHT / 2f) - 6, 0);
            GraphicsEngine.camera.Zoom = 1.6f;

            Entity overlayBlack = new Entity();

            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = new Vector3(Constants.SCREEN_WIDTH / 2f, Constants.SCREEN_HEIGHT, 0);
            Vector2 size = new Vector2(Constants.SCREEN_WIDTH, Constants.SCREEN_HEIGHT);

            Texture2D bg = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1);
            bg.SetData(new Color[] { new Color(0f, 0f, 0, 1) });
            GxStaticImage overlayBg = new GxStaticImage(posInfo, bg, size, bg.Bounds, GRAPHICS_LAYER.MAIN, true);
            overlayBg.Alpha = 1f;
            GxLinearFadeOutOnEvent fade =
                new GxLinearFadeOutOnEvent(2, overlayBg, 0, 1000);
            fade.IsSystemComponent = true;
            DeleteOnEvent destroy = new DeleteOnEvent(overlayBlack, 3);

            overlayBlack.AddComponent(destroy);
            overlayBlack.AddComponent(fade);
            overlayBlack.AddComponent(posInfo);
            overlayBlack.AddComponent(overlayBg);

            cutscene.Add(overlayBlack);

            Entity entity0 = new Entity();

            PositionInformationComponent posInfo0 = new PositionInformationComponent();
            posInfo0.Position = new Vector3(Constants.SCREEN_WIDTH / 2f, Constants.SCREEN_HEIGHT, 0);

            Texture2D bgImage0 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene1/bg");

            GxStaticImage background0 = new GxStaticImage(posInfo0, bgImage0,
                new Vector2(Constants.SCREEN_WIDTH, Constants.SCREEN_HEIGHT), bgImage0.Bounds, GRAPHICS_LAYER.BACK2);

            DeleteOnEvent destroy0 = new DeleteOnEvent(entity0, 3);

            entity0.AddComponent(destroy0);
            entity0.AddComponent(posInfo0);
            entity0.AddComponent(background0);

            cutscene.Add(entity0);

            Entity entity1 = new Entity();

            PositionInformationComponent posInfo1 = new PositionInformationComponent();
            Vector2 size1 = new Vector2(Constants.SCREEN_WIDTH, Constants.SCREEN_HEIGHT);
            posInfo1.Position = new Vector3(Constants.SCREEN_WIDTH / 2f, Constants.SCREEN_HEIGHT, 0);

            Texture2D bgImage1 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene1/planets");

            GxStaticImage background1 = new GxStaticImage(posInfo1, bgImage1,
                size1, bgImage1.Bounds, GRAPHICS_LAYER.BACK1);

            DeleteOnEvent destroy1 = new DeleteOnEvent(entity1, 3);

            entity1.AddComponent(destroy1);

            entity1.AddComponent(posInfo1);
            entity1.AddComponent(background1);

            cutscene.Add(entity1);

            Entity entity2 = new Entity();

            #region CAMERA_MOVEMENT
            GraphicsEngine.camera.posInfo.Position = new Vector3(GraphicsEngine.camera.posInfo.Position.X,
                200, GraphicsEngine.camera.posInfo.Position.Z);
            #endregion

            PositionInformationComponent posInfo2 = new PositionInformationComponent();
            posInfo2.Position = new Vector3(Constants.SCREEN_WIDTH / 2f, Constants.SCREEN_HEIGHT / 2f + 50, 0);
            Rectangle destRec = new Rectangle(0, 0, Constants.SCREEN_WIDTH, 100);

            GxText introText = new GxText(posInfo2, GRAPHICS_LAYER.OVERLAY1,
                "Bright Harbor Studio\n        Presents...", destRec, Color.White, true, false, true, true);
            introText.Alpha = 0;
            GxLinearFadeIn fadeGxT =
                new GxLinearFadeIn(introText, 1000, 1000);

            GxLinearFadeOut fadeGxT2 =
                new GxLinearFadeOut(introText, 4000, 1000);

            LinearMovementComponent shiftPos = new LinearMovementComponent(entity2, GraphicsEngine.camera.posInfo,
                GraphicsEngine.camera.posInfo.Position,
                new Vector3(Constants.SCREEN_WIDTH / 2f - 224, Constants.SCREEN_HEIGHT / 2f - 6, 0),
                4000 + 500, 4000, false, false);

            DeleteOnEvent destroy2 = new DeleteOnEvent(entity2, 3);

            entity2.AddComponent(shiftPos);
            entity2.AddComponent(posInfo2);
            entity2.AddComponent(introText);
            entity2.AddComponent(fadeGxT);
            entity2.AddComponent(fadeGxT2);
            entity2.AddComponent(destroy2);

            cutscene.Add(entity2);

            Entity entity2A = new Entity();

            Texture2D pubLogo = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene1/game_title");

            PositionInformationComponent posInfoPubLogo = new PositionInformationComponent();
            posInfoPubLogo.Position = new Vector3(Constants.SCREEN_WIDTH / 2f, Constants.SCREEN_HEIGHT / 2f + (pubLogo.Height / 2), 0);

            entity2A.AddComponent(posInfoPubLogo);

            GxStaticImage pubLogoImg = new GxStaticImage(posInfoPubLogo, pubLogo,
                new Vector2(pubLogo.Width, pubLogo.Height),
                pubLogo.Bounds,
                GRAPHICS_LAYER.OVERLAY2);

            pubLogoImg.Alpha = 0f;

            entity2A.AddComponent(pubLogoImg);

            GxLinearFadeInOnEvent fadeGxTE =
                new GxLinearFadeInOnEvent(2, pubLogoImg, 500 + 8000, 1000);


            GxLinearFadeOutOnEvent fadeGxTE2 =
                new GxLinearFadeOutOnEvent(2, pubLogoImg, 4500 + 8000, 1000);

            entity2A.AddComponent(fadeGxTE);
            entity2A.AddComponent(fadeGxTE2);

            DeleteOnEvent destroy2A = new DeleteOnEvent(entity2A, 3);

            entity2A.AddComponent(destroy2A);

            cutscene.Add(entity2A);

            Entity entity3 = new Entity();

            PositionInformationComponent posInfo3 = new PositionInformationComponent();
            posInfo3.Position = new Vector3(Constants.SCREEN_WIDTH / 2f - 224, Constants.SCREEN_HEIGHT / 2f + 110, 0);

            Texture2D spacePortal = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene1/animated_spaceportal");

            Vector2 dimen = new Vector2(spacePortal.Width / 5, spacePortal.Height);

            AnAnimation spacePortalAnim =
                new AnAnimation(posInfo3, spacePortal, dimen, 60, 5, true, GRAPHICS_LAYER.MAIN);
            spacePortalAnim.Alpha = 0f;

            GxLinearFadeIn fadeSPA =
                new GxLinearFadeIn(spacePortalAnim, 15000 - 1500, 500);

            GxLinearScale shakeSp = new GxLinearScale(spacePortalAnim,
                1f,
                0,
                14500 + 1000,
                1000,
                false,
                true);

            DeleteOnEvent destroy3 = new DeleteOnEvent(entity3, 3);

            entity3.AddComponent(destroy3);

            entity3.AddComponent(fadeSPA);
            entity3.AddComponent(shakeSp);
            entity3.AddComponent(posInfo3);
            entity3.AddComponent(spacePortalAnim);

            cutscene.Add(entity3);

            Entity entity4 = new Entity();

            PositionInformationComponent posInfo4 = new PositionInformationComponent();
            posInfo4.Position = new Vector3(Constants.SCREEN_WIDTH / 2f - 224 - 12f, Constants.SCREEN_HEIGHT / 2f + 60, 0);

            Texture2D asteroid = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene1/asteroid");
            Vector2 dimen2 = new Vector2(asteroid.Width, asteroid.Height);

            GxStaticImage asteroidImage = new GxStaticImage(posInfo4, asteroid,
                dimen2,
                asteroid.Bounds,
                GRAPHICS_LAYER.FRONT1);

            asteroidImage.Alpha = 0f;

            GxLinearFadeIn fadeA =
                new GxLinearFadeIn(asteroidImage, 16000 - 1500, 500);

            LinearMovementComponent enterAsteroid = new LinearMovementComponent(entity4, posInfo4,
                posInfo4.Position, new Vector3(1114, 872, 0),
                16000 - 1500, 3000, false, false);

            CameraZoomComponent zoom = new CameraZoomComponent(1.6f, 1, 16000 - 1250, 2000);

            LinearMovementComponent exitCam = new LinearMovementComponent(entity4, GraphicsEngine.camera.posInfo,
                new Vector3(Constants.SCREEN_WIDTH / 2f - 224, Constants.SCREEN_HEIGHT / 2f - 6, 0),
                new Vector3(Constants.SCREEN_WIDTH / 2f, Constants.SCREEN_HEIGHT / 2f, 0), 16000 - 1250, 2000, false,false);

            ParticleEmitterFactory.AsteroidTrail(posInfo4, 16000 - 1400, 3000);

            DeleteOnEvent destroy4 = new DeleteOnEvent(entity4, 3);

            entity4.AddComponent(destroy4);

            entity4.AddComponent(exitCam);
            entity4.AddComponent(zoom);
            entity4.AddComponent(fadeA);
            entity4.AddComponent(enterAsteroid);
            entity4.AddComponent(posInfo4);
            entity4.AddComponent(asteroidImage);

            cutscene.Add(entity4);

            Entity sceneTimer = new Entity();

            EventTimer timerOnEvent = new EventTimer(19000-1250, 3, false);
            
            sceneTimer.AddComponent(timerOnEvent);

            cutscene.Add(sceneTimer);

            return cutscene;
        }
        private static List<Entity> CutSceneIntroduction_Scene2()
        {
            List<Entity> cutscene = new List<Entity>();

            Entity newBg = new Entity();

            PositionInformationComponent posInfo0 = new PositionInformationComponent();

            posInfo0.Position = new Vector3(Constants.SCREEN_WIDTH / 2f, 842, 0);

            Texture2D bgImage0 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene2/bg2");

            GxStaticImage background0 = new GxStaticImage(posInfo0, bgImage0,
                new Vector2(bgImage0.Width, bgImage0.Height), bgImage0.Bounds, GRAPHICS_LAYER.BACK2);
            background0.Alpha = 0f;

            GxShowOnEvent showBackground0 = new GxShowOnEvent(background0, 3);

            DeleteOnEvent destroy = new DeleteOnEvent(newBg, 4);

            newBg.AddComponent(showBackground0);
            newBg.AddComponent(destroy);
            newBg.AddComponent(posInfo0);
            newBg.AddComponent(background0);

            cutscene.Add(newBg);

            Entity destroyCutScene = new Entity();

            Texture2D asteroid = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene2/asteroid");

            PositionInformationComponent posInfo2 = new PositionInformationComponent();
            posInfo2.Position = new Vector3(Constants.SCREEN_WIDTH/2f-100,
                Constants.SCREEN_HEIGHT/2f+(asteroid.Height/2) - 50, 0);

            GxStaticImage asteroidImage = new GxStaticImage(posInfo2, asteroid,
                new Vector2(asteroid.Width, asteroid.Height), asteroid.Bounds, GRAPHICS_LAYER.MAIN, false);
            asteroidImage.Alpha = 0f;

            GxShowOnEvent showAsteroidOnEvent = new GxShowOnEvent(asteroidImage, 3);

            GxShakeOnEvent asteroidWarble = new GxShakeOnEvent(posInfo2,
                new Rectangle((int)(posInfo2.Position.X - 10), (int)(posInfo2.Position.Y - 10), 10, 10),
                3);

            DeleteOnEvent destroy2 = new DeleteOnEvent(destroyCutScene, 4);

            ParticlesOnEvent p = new ParticlesOnEvent(3, ParticleEmitterFactory.IntroScene2);

            destroyCutScene.AddComponent(p);
            destroyCutScene.AddComponent(posInfo2);
            destroyCutScene.AddComponent(asteroidImage);
            destroyCutScene.AddComponent(asteroidWarble);
            destroyCutScene.AddComponent(showAsteroidOnEvent);
            destroyCutScene.AddComponent(destroy2);

            cutscene.Add(destroyCutScene);

            Entity timeLapse = new Entity();

            EventTimerOnEvent timer = new EventTimerOnEvent(3, 4000, 
                4, false);

            DeleteOnEvent destroy3 = new DeleteOnEvent(timeLapse, 4);

            timeLapse.AddComponent(destroy3);
            timeLapse.AddComponent(timer);

            cutscene.Add(timeLapse);

            return cutscene;
        }
        private static List<Entity> CutSceneIntroduction_Scene3()
        {
            List<Entity> cutscene = new List<Entity>();

            Entity newBg = new Entity();

            PositionInformationComponent posInfo0 = new PositionInformationComponent();
            posInfo0.Position = new Vector3(Constants.SCREEN_WIDTH / 2f, 842, 0);

            Texture2D bgImage0 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene3/bg2");

            GxStaticImage background0 = new GxStaticImage(posInfo0, bgImage0,
                new Vector2(bgImage0.Width, bgImage0.Height), bgImage0.Bounds, GRAPHICS_LAYER.BACK2);
            background0.Alpha = 0f;

            GxShowOnEvent showBackground0 = new GxShowOnEvent(background0, 4);

            DeleteOnEvent destroy = new DeleteOnEvent(newBg, 5);

            newBg.AddComponent(destroy);
            newBg.AddComponent(showBackground0);
            newBg.AddComponent(destroy);
            newBg.AddComponent(posInfo0);
            newBg.AddComponent(background0);

            cutscene.Add(newBg);

            Entity destroyCutScene = new Entity();

            Texture2D asteroid = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene3/asteroid");

            PositionInformationComponent posInfo2 = new PositionInformationComponent();
            posInfo2.Position = new Vector3(Constants.SCREEN_WIDTH/2f,
                340, 0);

            GxStaticImage asteroidImage = new GxStaticImage(posInfo2, asteroid,
                new Vector2(asteroid.Width, asteroid.Height), asteroid.Bounds, GRAPHICS_LAYER.MAIN, false);

            asteroidImage.Alpha = 0f;
            GxShowOnEvent showAsteroidOnEvent = new GxShowOnEvent(asteroidImage, 4);

            EventLinearMovement meteroreDescent =
                new EventLinearMovement(destroyCutScene, 4,
                posInfo2, 
                posInfo2.Position, 
                posInfo2.Position+new Vector3(0f,250f,0),
                0, 
                5400, false, false);

            GxShakeOnEvent asteroidWarble = new GxShakeOnEvent(posInfo2, 
                new Vector2(7),
                4);


            DeleteOnEvent destroy3 = new DeleteOnEvent(destroyCutScene, 5);

            destroyCutScene.AddComponent(posInfo2);
            destroyCutScene.AddComponent(asteroidImage);
            destroyCutScene.AddComponent(showAsteroidOnEvent);
            destroyCutScene.AddComponent(destroy3);
            destroyCutScene.AddComponent(meteroreDescent);
            destroyCutScene.AddComponent(asteroidWarble);
            
            cutscene.Add(destroyCutScene);

            Entity destroyCutScene2 = new Entity();

            Texture2D house = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene3/house_v2");

            PositionInformationComponent posInfo3 = new PositionInformationComponent();

            posInfo3.Position = new Vector3(Constants.SCREEN_WIDTH / 2f,
                850, 0);

            GxStaticImage houseImage = new GxStaticImage(posInfo3, house,
                new Vector2(house.Width, house.Height), house.Bounds, GRAPHICS_LAYER.MAIN, false);

            houseImage.Alpha = 0;

            GxShowOnEvent showHouseOnEvent = new GxShowOnEvent(houseImage, 4);

            DeleteOnEvent destroy4 = new DeleteOnEvent(destroyCutScene2, 5);

            GxLinearScaleOnEvent s1 =
                new GxLinearScaleOnEvent(
                4,
                houseImage, 0, 1.25f, 0, 4400, true);

            destroyCutScene2.AddComponent(s1);
            destroyCutScene2.AddComponent(posInfo3);
            destroyCutScene2.AddComponent(houseImage);
            destroyCutScene2.AddComponent(showHouseOnEvent);
            destroyCutScene2.AddComponent(destroy4);

            cutscene.Add(destroyCutScene2);

            Entity destroyCutScene3 = new Entity();

            ParticlesOnEvent p = new ParticlesOnEvent(4, ParticleEmitterFactory.IntroScene3);

            destroyCutScene3.AddComponent(p);

            cutscene.Add(destroyCutScene3);

            Entity timeLapse = new Entity();

            EventTimerOnEvent timer = new EventTimerOnEvent(4, 4400,
                5, false);

            DeleteOnEvent destroy5 = new DeleteOnEvent(timeLapse, 5);

            timeLapse.AddComponent(destroy5);
            timeLapse.AddComponent(timer);

            cutscene.Add(timeLapse);

            return cutscene;
        }
    }
}
