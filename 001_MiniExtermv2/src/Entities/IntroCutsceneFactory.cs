/*
 * Builds the intro cutscene as one flat list of entities whose components are driven by numbered
 * events and by millisecond offsets. CutSceneIntroduction resets the camera, adds letterbox bars
 * and a universal camera-reset entity, appends the entities of eleven scene builders in order, and
 * finishes with an entity that carries the music and changes to the main menu on event 13 or on
 * the confirm action. Scenes hand off by event number: a scene's timer raises the number that the
 * next scene's show components and the current scene's delete components wait for, as Scene2 waits
 * on 3 and hands off with 4. Builders read and write the shared GraphicsEngine.camera while they
 * build, so the order of the calls matters. The opening event 2 is posted only after every entity
 * exists.
 */
using System;
using System.Collections.Generic;
using MiniExterm_v2.Subsystems.Screen;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Entities
{
    public partial class IntroCutsceneFactory
    {
        /// <summary>
        /// Entities are appended in a fixed order: bars, universal entity, the scenes in scene
        /// order, then the menu loader. Nothing sorts them by time, so all timing comes from the
        /// event numbers and offsets given to each component.
        /// </summary>
        public static List<Entity> CutSceneIntroduction()
        {
            // Reset runs before any scene builder because Scene1 assigns camera Position and Zoom
            // and copies camera.posInfo.Position as the start of a pan. Starting from the reset
            // camera keeps those values independent of whatever the previous screen left.
            GraphicsEngine.camera.Reset();

            List<Entity> cutscene = new List<Entity>();

            cutscene.Add(CommonEntityFactory.WideScreenBars());

            #region UNIVERSAL_COMPONENTS
            Entity uvc = new Entity();

            // The scenes use the same constructor, for example (3, 4000, 4) in Scene2, which waits
            // for event 3 and raises 4 after 4000 ms. Read the same way, this waits for event 3
            // and raises event 1 with no delay. The camera-reset component below listens for that
            // event 1.
            EventTimerOnEvent ceto = new EventTimerOnEvent(
                3,
                0,
                1,
                true);

            ceto.IsSystemComponent = true;

            // Listens for event 1, which the timer above raises at the Scene1-to-Scene2 hand-off.
            // Scene1 leaves the camera panned and zoomed, so the reset is tied to the moment its
            // entities are deleted.
            EVNTCameraResetOnEvent cresetOEvent = new EVNTCameraResetOnEvent(1);

            uvc.AddComponent(ceto);
            uvc.AddComponent(cresetOEvent);

            cutscene.Add(uvc);
            #endregion

            #region INTRO_CUTSCENE_SCENE_COMPONENTS

            // Scene1 assigns GraphicsEngine.camera directly while it builds and copies the camera
            // position into a movement. Moving a builder before or after it changes which camera
            // values that builder sees.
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

            // This entity has no DeleteOnEvent, so no scene hand-off removes it. It holds the
            // cutscene music and the two ways out of the cutscene: event 13 and the confirm
            // action.
            Entity loadMenu = new Entity();

            // Waits for event 13, the highest event number used in this method, then changes to a
            // new MainMenuScreen instance.
            EventScreenChange eventScreenChangeLMC =
                new EventScreenChange(13,
                    new MainMenuScreen());

            PositionInformationComponent posInfoLMC = new PositionInformationComponent();
            // The anchor (VIRTUAL_WIDTH/2, VIRTUAL_HEIGHT) is the point every screen-sized image
            // in this file uses. Here it positions the background audio component.
            posInfoLMC.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH/2f, GraphicsEngine.VIRTUAL_HEIGHT, 0);
            Vector2 imgSizeLMC = new Vector2(GraphicsEngine.VIRTUAL_WIDTH, GraphicsEngine.VIRTUAL_HEIGHT);

            // Takes no event number. Pressing MENU_CONFIRM changes to its own MainMenuScreen
            // instance at any time, which lets the player skip the rest of the event chain.
            InRawChangeScreen inRawClickChangeLMC = new
                InRawChangeScreen(InputEngine.Action.MENU_CONFIRM, new MainMenuScreen());

            // Plays the "IntroCutScene" cue fetched from AudioManager. It sits on the entity that
            // no scene deletes, so the music is not tied to any single scene's lifetime.
            AudioBackground ab = new AudioBackground(posInfoLMC, AudioManager.GetCue("IntroCutScene"), 1000);

            loadMenu.AddComponent(ab);
            loadMenu.AddComponent(posInfoLMC);
            loadMenu.AddComponent(inRawClickChangeLMC);
            loadMenu.AddComponent(eventScreenChangeLMC);

            #endregion

            // Appended after every scene entity, so the menu loader is always the last element of
            // the returned list.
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

            // Only the event-2 message is posted, and it is posted after every entity above has
            // been built. Every component waiting on event 2, such as Scene1's overlay fade and
            // title-logo fades, therefore exists before the message is sent. Events 3, 4, 5 and 9
            // in the builders shown are raised by timer components, not by messages posted here.
            GameController.AddMessage(temissionEvent);

            return cutscene;
        }

        /// <summary>
        /// Builds the opening: a black overlay fading out on event 2, two full-screen backdrop
        /// layers, studio text, the title logo, a space portal and an asteroid flight, plus camera
        /// pans and a zoom. Every entity except the timer is deleted on event 3. Offsets are in
        /// milliseconds, and the final EventTimer raises event 3 at 17750 ms, ending the scene.
        /// </summary>
        private static List<Entity> CutSceneIntroduction_Scene1()
        {
            List<Entity> cutscene = new List<Entity>();

            // Frames the camera 224 px left of and 6 px above the virtual centre at zoom 1.6. Near
            // the end of the scene, exitCam starts from this same point and CameraZoomComponent
            // starts from 1.6, so these three values must change together.
            GraphicsEngine.camera.Position = new Vector3((GraphicsEngine.VIRTUAL_WIDTH / 2f) - 224, (GraphicsEngine.VIRTUAL_HEIGHT / 2f) - 6, 0);
            GraphicsEngine.camera.Zoom = 1.6f;

            Entity overlayBlack = new Entity();

            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, GraphicsEngine.VIRTUAL_HEIGHT, 0);
            Vector2 size = new Vector2(GraphicsEngine.VIRTUAL_WIDTH, GraphicsEngine.VIRTUAL_HEIGHT);

            // A 1×1 texture holding one opaque black pixel, stretched by GxStaticImage to the
            // virtual screen size, gives a full-screen black quad without loading an asset.
            // SetData must receive exactly one Color for the one pixel.
            Texture2D bg = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1);
            bg.SetData(new Color[] { new Color(0f, 0f, 0, 1) });
            GxStaticImage overlayBg = new GxStaticImage(posInfo, bg, size, bg.Bounds, GRAPHICS_LAYER.MAIN, true);
            overlayBg.Alpha = 1f;
            // On event 2, fades the overlay from full opacity starting at offset 0 over 1000 ms.
            // This reveals the layers underneath as soon as the cutscene is kicked off.
            GxLinearFadeOutOnEvent fade =
                new GxLinearFadeOutOnEvent(2, overlayBg, 0, 1000);
            fade.IsSystemComponent = true;
            // Event 3 ends Scene1. The overlay and every other Scene1 entity carry a DeleteOnEvent
            // on 3; only the sceneTimer entity does not.
            DeleteOnEvent destroy = new DeleteOnEvent(overlayBlack, 3);

            overlayBlack.AddComponent(destroy);
            overlayBlack.AddComponent(fade);
            overlayBlack.AddComponent(posInfo);
            overlayBlack.AddComponent(overlayBg);

            cutscene.Add(overlayBlack);

            Entity entity0 = new Entity();

            PositionInformationComponent posInfo0 = new PositionInformationComponent();
            posInfo0.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, GraphicsEngine.VIRTUAL_HEIGHT, 0);

            Texture2D bgImage0 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene1/bg");

            // The background on BACK2 and the planets on BACK1 share the same anchor and the same
            // full-screen size. Only their layers differ, so the layers alone decide which one
            // draws over the other.
            GxStaticImage background0 = new GxStaticImage(posInfo0, bgImage0,
                new Vector2(GraphicsEngine.VIRTUAL_WIDTH, GraphicsEngine.VIRTUAL_HEIGHT), bgImage0.Bounds, GRAPHICS_LAYER.BACK2);

            DeleteOnEvent destroy0 = new DeleteOnEvent(entity0, 3);

            entity0.AddComponent(destroy0);
            entity0.AddComponent(posInfo0);
            entity0.AddComponent(background0);

            cutscene.Add(entity0);

            Entity entity1 = new Entity();

            PositionInformationComponent posInfo1 = new PositionInformationComponent();
            Vector2 size1 = new Vector2(GraphicsEngine.VIRTUAL_WIDTH, GraphicsEngine.VIRTUAL_HEIGHT);
            posInfo1.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, GraphicsEngine.VIRTUAL_HEIGHT, 0);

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
            // Only Y is changed, to 200; X and Z are kept. shiftPos below copies this position as
            // its start point, so this line must stay before it, or the pan would begin from a
            // different height.
            GraphicsEngine.camera.posInfo.Position = new Vector3(GraphicsEngine.camera.posInfo.Position.X,
                200, GraphicsEngine.camera.posInfo.Position.Z);
            #endregion

            PositionInformationComponent posInfo2 = new PositionInformationComponent();
            posInfo2.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, GraphicsEngine.VIRTUAL_HEIGHT / 2f + 50, 0);
            Rectangle destRec = new Rectangle(0, 0, GraphicsEngine.VIRTUAL_WIDTH, 100);

            // The text starts at alpha 0. Two time-based fades then run it in over 1000 ms from
            // 1000 ms and out over 1000 ms from 4000 ms, so it is fully visible from 2000 to 4000
            // ms.
            GxText introText = new GxText(posInfo2, GRAPHICS_LAYER.OVERLAY1,
                "Bright Harbor Studio\n        Presents...", destRec, Color.White, true, false, true, true);
            introText.Alpha = 0;
            GxLinearFadeIn fadeGxT =
                new GxLinearFadeIn(introText, 1000, 1000);

            GxLinearFadeOut fadeGxT2 =
                new GxLinearFadeOut(introText, 4000, 1000);

            // Pans the camera from its current position to the framing set at the top of this
            // method. Vector3 is a struct, so the start point is copied as it stands after the Y
            // change above. The pan starts at 4500 ms, just after the text begins fading at 4000,
            // and lasts 4000 ms. It settles at 8500 ms, exactly when the title logo starts fading
            // in.
            LinearMovementComponent shiftPos = new LinearMovementComponent(entity2, GraphicsEngine.camera.posInfo,
                GraphicsEngine.camera.posInfo.Position,
                new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f - 224, GraphicsEngine.VIRTUAL_HEIGHT / 2f - 6, 0),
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
            // Adds half the texture height to the vertical centre, using integer division, so
            // placement follows the logo's size. For example, a 301 px tall logo gives 301/2 = 150
            // and sits 150 px below the centre line.
            posInfoPubLogo.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, GraphicsEngine.VIRTUAL_HEIGHT / 2f + (pubLogo.Height / 2), 0);

            entity2A.AddComponent(posInfoPubLogo);

            GxStaticImage pubLogoImg = new GxStaticImage(posInfoPubLogo, pubLogo,
                new Vector2(pubLogo.Width, pubLogo.Height),
                pubLogo.Bounds,
                GRAPHICS_LAYER.OVERLAY2);

            pubLogoImg.Alpha = 0f;

            entity2A.AddComponent(pubLogoImg);

            // Unlike the studio text, the logo fades are tied to event 2: in at 8500 ms over 1000
            // ms, out at 12500 ms over 1000 ms. The logo is fully gone at 13500 ms, which is when
            // the space portal starts fading in.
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
            posInfo3.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f - 224, GraphicsEngine.VIRTUAL_HEIGHT / 2f + 110, 0);

            Texture2D spacePortal = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene1/animated_spaceportal");

            // The frame width is the sheet width divided by 5, and that 5 must match the frame
            // count passed to AnAnimation. For example, a 1000 px sheet gives 200 px frames.
            Vector2 dimen = new Vector2(spacePortal.Width / 5, spacePortal.Height);

            AnAnimation spacePortalAnim =
                new AnAnimation(posInfo3, spacePortal, dimen, 60, 5, true, GRAPHICS_LAYER.MAIN);
            spacePortalAnim.Alpha = 0f;

            // Fades the portal in at 13500 ms (15000 − 1500) over 500 ms. The scale component then
            // takes it from 1 to 0, starting at 15500 ms (14500 + 1000) over 1000 ms, so the
            // portal has shrunk away by 16500 ms.
            GxLinearFadeIn fadeSPA =
                new GxLinearFadeIn(spacePortalAnim, 15000 - 1500, 500);

            GxLinearScale scaleSp = new GxLinearScale(spacePortalAnim,
                1f,
                0,
                14500 + 1000,
                1000,
                false,
                true);

            DeleteOnEvent destroy3 = new DeleteOnEvent(entity3, 3);

            entity3.AddComponent(destroy3);

            entity3.AddComponent(fadeSPA);
            entity3.AddComponent(scaleSp);
            entity3.AddComponent(posInfo3);
            entity3.AddComponent(spacePortalAnim);

            cutscene.Add(entity3);

            Entity entity4 = new Entity();

            PositionInformationComponent posInfo4 = new PositionInformationComponent();
            // The asteroid starts 12 px left of the portal's X and 50 px above it, because the
            // portal sits at VIRTUAL_HEIGHT/2 + 110 and the asteroid at + 60. From there it flies
            // to the fixed point (1114, 872).
            posInfo4.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f - 224 - 12f, GraphicsEngine.VIRTUAL_HEIGHT / 2f + 60, 0);

            Texture2D asteroid = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene1/asteroid");
            Vector2 dimen2 = new Vector2(asteroid.Width, asteroid.Height);

            GxStaticImage asteroidImage = new GxStaticImage(posInfo4, asteroid,
                dimen2,
                asteroid.Bounds,
                GRAPHICS_LAYER.FRONT1);

            asteroidImage.Alpha = 0f;

            GxLinearFadeIn fadeA =
                new GxLinearFadeIn(asteroidImage, 16000 - 1500, 500);

            // Moves posInfo4, which both the image and the particle trail are given, from its
            // start to (1114, 872), beginning at 14500 ms and lasting 3000 ms. The trail is
            // started at 14600 ms for 3000 ms, 100 ms after the asteroid begins moving.
            LinearMovementComponent enterAsteroid = new LinearMovementComponent(entity4, posInfo4,
                posInfo4.Position, new Vector3(1114, 872, 0),
                16000 - 1500, 3000, false, false);

            // From 14750 ms over 2000 ms, the zoom goes from 1.6 to 1 while exitCam moves the
            // camera from the opening framing to the exact virtual centre. Both end at 16750 ms,
            // one second before event 3.
            CameraZoomComponent zoom = new CameraZoomComponent(1.6f, 1, 16000 - 1250, 2000);

            LinearMovementComponent exitCam = new LinearMovementComponent(entity4, GraphicsEngine.camera.posInfo,
                new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f - 224, GraphicsEngine.VIRTUAL_HEIGHT / 2f - 6, 0),
                new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, GraphicsEngine.VIRTUAL_HEIGHT / 2f, 0), 16000 - 1250, 2000, false,false);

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

            // Raises event 3 at 17750 ms (19000 − 1250), which ends Scene1 and starts Scene2. This
            // entity has no DeleteOnEvent, unlike the other Scene1 entities.
            EventTimer timerOnEvent = new EventTimer(19000-1250, 3, false);
            
            sceneTimer.AddComponent(timerOnEvent);

            cutscene.Add(sceneTimer);

            return cutscene;
        }
        /// <summary>
        /// Builds the second scene: a background at native size and a shaking asteroid with
        /// particles, all shown on event 3. They are deleted on event 4, which this scene's timer
        /// raises 4000 ms after event 3.
        /// </summary>
        private static List<Entity> CutSceneIntroduction_Scene2()
        {
            List<Entity> cutscene = new List<Entity>();

            Entity newBg = new Entity();

            PositionInformationComponent posInfo0 = new PositionInformationComponent();

            // The background is drawn at its texture size instead of stretched to the screen,
            // anchored at Y 842. Scene3 and Scene7 place their backgrounds at the same 842.
            posInfo0.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, 842, 0);

            Texture2D bgImage0 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene2/bg2");

            GxStaticImage background0 = new GxStaticImage(posInfo0, bgImage0,
                new Vector2(bgImage0.Width, bgImage0.Height), bgImage0.Bounds, GRAPHICS_LAYER.BACK2);
            // Starting at alpha 0 keeps it hidden before the hand-off. GxShowOnEvent reveals it on
            // event 3, the same event that deletes Scene1's entities.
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
            // X is 100 px left of centre. Y adds half the texture height to the vertical centre
            // and then lifts it by 50, so the asteroid's placement follows its own height.
            posInfo2.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH/2f-100,
                GraphicsEngine.VIRTUAL_HEIGHT/2f+(asteroid.Height/2) - 50, 0);

            GxStaticImage asteroidImage = new GxStaticImage(posInfo2, asteroid,
                new Vector2(asteroid.Width, asteroid.Height), asteroid.Bounds, GRAPHICS_LAYER.MAIN, false);
            asteroidImage.Alpha = 0f;

            GxShowOnEvent showAsteroidOnEvent = new GxShowOnEvent(asteroidImage, 3);

            // The shake area is a 10×10 rectangle whose corner sits 10 px up and left of the
            // asteroid's position, cast to int. With a 1920 wide screen, X is 860, so the box
            // spans 850 to 860 and ends exactly at the start point.
            GxShakeOnEvent asteroidWarble = new GxShakeOnEvent(posInfo2,
                new Rectangle((int)(posInfo2.Position.X - 10), (int)(posInfo2.Position.Y - 10), 10, 10),
                3);

            DeleteOnEvent destroy2 = new DeleteOnEvent(destroyCutScene, 4);

            // Passes IntroScene2 as a method group, so the emitter is built through that component
            // keyed to event 3, not here. Scene1, by contrast, calls AsteroidTrail directly while
            // building.
            ParticlesOnEvent p = new ParticlesOnEvent(3, ParticleEmitterFactory.IntroScene2);

            destroyCutScene.AddComponent(p);
            destroyCutScene.AddComponent(posInfo2);
            destroyCutScene.AddComponent(asteroidImage);
            destroyCutScene.AddComponent(asteroidWarble);
            destroyCutScene.AddComponent(showAsteroidOnEvent);
            destroyCutScene.AddComponent(destroy2);

            cutscene.Add(destroyCutScene);

            Entity timeLapse = new Entity();

            // Waits for event 3, then raises event 4 after 4000 ms. Scene3's show components and
            // this scene's delete components, including the timer's own, all wait on that event 4.
            EventTimerOnEvent timer = new EventTimerOnEvent(3, 4000, 
                4, false);

            DeleteOnEvent destroy3 = new DeleteOnEvent(timeLapse, 4);

            timeLapse.AddComponent(destroy3);
            timeLapse.AddComponent(timer);

            cutscene.Add(timeLapse);

            return cutscene;
        }
        /// <summary>
        /// Builds the third scene on event 4: a background, an asteroid descending toward a house
        /// that grows from nothing, and particles. Its timer raises event 5 after 4400 ms, which
        /// deletes the background, asteroid, house and timer entities.
        /// </summary>
        private static List<Entity> CutSceneIntroduction_Scene3()
        {
            List<Entity> cutscene = new List<Entity>();

            Entity newBg = new Entity();

            PositionInformationComponent posInfo0 = new PositionInformationComponent();
            posInfo0.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, 842, 0);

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
            posInfo2.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH/2f,
                340, 0);

            GxStaticImage asteroidImage = new GxStaticImage(posInfo2, asteroid,
                new Vector2(asteroid.Width, asteroid.Height), asteroid.Bounds, GRAPHICS_LAYER.MAIN, false);

            asteroidImage.Alpha = 0f;
            GxShowOnEvent showAsteroidOnEvent = new GxShowOnEvent(asteroidImage, 4);

            // Moves the asteroid straight down 250 px, from Y 340 to 590, starting immediately on
            // event 4 and running 5400 ms. The end point is computed from the position assigned
            // just above, so that assignment must come first.
            EventLinearMovement meteroreDescent =
                new EventLinearMovement(destroyCutScene, 4,
                posInfo2, 
                posInfo2.Position, 
                posInfo2.Position+new Vector3(0f,250f,0),
                0, 
                5400, false, false);

            // Takes a Vector2 of 7 on both axes instead of Scene2's rectangle. It acts on
            // posInfo2, the same position component that the descent moves.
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

            posInfo3.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f,
                850, 0);

            // The house sits at Y 850, 8 px below the background's 842 anchor, on the same MAIN
            // layer as the asteroid.
            GxStaticImage houseImage = new GxStaticImage(posInfo3, house,
                new Vector2(house.Width, house.Height), house.Bounds, GRAPHICS_LAYER.MAIN, false);

            houseImage.Alpha = 0;

            GxShowOnEvent showHouseOnEvent = new GxShowOnEvent(houseImage, 4);

            DeleteOnEvent destroy4 = new DeleteOnEvent(destroyCutScene2, 5);

            // Scales the house from 0 to 1.25, starting on event 4 and running 4400 ms. This
            // matches the scene timer below, so the growth finishes as event 5 arrives.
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

            // Starts the IntroScene3 emitter on event 4, using the same method-group form as
            // Scene2.
            ParticlesOnEvent p = new ParticlesOnEvent(4, ParticleEmitterFactory.IntroScene3);

            destroyCutScene3.AddComponent(p);

            cutscene.Add(destroyCutScene3);

            Entity timeLapse = new Entity();

            // On event 4, raises event 5 after 4400 ms. The delay is kept equal to the house
            // scale's duration above.
            EventTimerOnEvent timer = new EventTimerOnEvent(4, 4400,
                5, false);

            DeleteOnEvent destroy5 = new DeleteOnEvent(timeLapse, 5);

            timeLapse.AddComponent(destroy5);
            timeLapse.AddComponent(timer);

            cutscene.Add(timeLapse);

            return cutscene;
        }

        /// <summary>
        /// Builds the seventh scene on event 8: camera reset, background and craters, a laughing
        /// then blinking head, side panels where the ant and the fly slide in to speak, timed
        /// subtitles, pop-in pieces and a fade to black. Every entity it creates is deleted on
        /// event 9, which its control entity raises 19500 ms after event 8. The inner braces scope
        /// names such as posinfo, textureArgh and deletion, so they can be reused from block to
        /// block.
        /// </summary>
        private static List<Entity> CutSceneIntroduction_Scene7()
        {
            List<Entity> ret = new List<Entity>();

            // Camera reset
            Entity entity_1 = new Entity();
            {
                // Resets the camera on event 8, the moment this scene begins, independent of the
                // universal reset on event 1.
                EVNTCameraResetOnEvent cameraReset = new EVNTCameraResetOnEvent(8);
                entity_1.AddComponent(cameraReset);
            }
            {
                DeleteOnEvent deletion = new DeleteOnEvent(entity_1, 9);
                entity_1.AddComponent(deletion);
            }
            ret.Add(entity_1);

            // Background
            Entity entity_2 = new Entity();
            {
                PositionInformationComponent posinfo = new PositionInformationComponent();
                posinfo.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, 842, 0);
                entity_2.AddComponent(posinfo);

                Texture2D textureArgh = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/bg");
                GxStaticImage image_BG = new GxStaticImage(posinfo, textureArgh, new Vector2(textureArgh.Width, textureArgh.Height), textureArgh.Bounds, GRAPHICS_LAYER.BACK2);
                image_BG.Alpha = 0.0f;
                entity_2.AddComponent(image_BG);

                GxShowOnEvent show = new GxShowOnEvent(image_BG, 8);
                entity_2.AddComponent(show);
            }
            {
                DeleteOnEvent deletion = new DeleteOnEvent(entity_2, 9);
                entity_2.AddComponent(deletion);
            }
            ret.Add(entity_2);

            // first crater
            Entity entity_cb = new Entity();
            {
                PositionInformationComponent posinfo = new PositionInformationComponent();
                // The two craters share one entity, but each image gets its own
                // PositionInformationComponent. The first sits 25 px left of centre at 842, and
                // the second is centred and 26 px higher.
                posinfo.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f - 25, 842, 0);
                entity_cb.AddComponent(posinfo);

                // The first crater loads the Scene5 crater texture; the second loads Scene7's own.
                Texture2D textureArgh = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene5/crater");
                GxStaticImage image_crater = new GxStaticImage(posinfo, textureArgh, new Vector2(textureArgh.Width, textureArgh.Height), textureArgh.Bounds, GRAPHICS_LAYER.FRONT1);
                image_crater.Alpha = 0.0f;
                entity_cb.AddComponent(image_crater);

                GxShowOnEvent show = new GxShowOnEvent(image_crater, 8);
                entity_cb.AddComponent(show);
            }

            // Second Crater
            {
                PositionInformationComponent posinfo = new PositionInformationComponent();
                posinfo.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, 842 - 26, 0);
                entity_cb.AddComponent(posinfo);

                Texture2D textureArgh = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/crater");
                GxStaticImage image_crater = new GxStaticImage(posinfo, textureArgh, new Vector2(textureArgh.Width, textureArgh.Height), textureArgh.Bounds, GRAPHICS_LAYER.FRONT2);
                image_crater.Alpha = 0.0f;
                entity_cb.AddComponent(image_crater);

                GxShowOnEvent show = new GxShowOnEvent(image_crater, 8);
                entity_cb.AddComponent(show);
            }
            {
                DeleteOnEvent deletion = new DeleteOnEvent(entity_cb, 9);
                entity_cb.AddComponent(deletion);

                // Starts the IntroScene7 emitter on event 8. It is attached to the crater entity,
                // which is deleted on event 9.
                ParticlesOnEvent partic = new ParticlesOnEvent(8, ParticleEmitterFactory.IntroScene7);
                entity_cb.AddComponent(partic);
            }
            ret.Add(entity_cb);

            // Head
            Entity entity_0 = new Entity();
            {
                PositionInformationComponent posinfo = new PositionInformationComponent();
                posinfo.Position = new Vector3(800 + 193, 700, 0);
                entity_0.AddComponent(posinfo);

                Texture2D textureArgh = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/king_laugh");
                // The laugh sheet holds 2 frames, so each frame is half the texture width. The 2
                // passed here and the /2 divisor must change together.
                AnAnimation ku_anim = new AnAnimation(posinfo, textureArgh, new Vector2(textureArgh.Width / 2, textureArgh.Height), 100, 2, true, GRAPHICS_LAYER.FRONT2);
                ku_anim.Alpha = 0.0f;
                entity_0.AddComponent(ku_anim);

                Texture2D texture = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/king_blink");
                // AnAnimation2 takes explicit frames instead of a frame size. After the second
                // frame's duration is overridden below, one cycle lasts 1100 ms: 1000 ms open,
                // then a 100 ms blink.
                AnAnimation2 ku_anim_after = new AnAnimation2(posinfo, texture, true, GRAPHICS_LAYER.FRONT2);
                ku_anim_after.Frames = AnAnimation2.CreateFrames(2, 1000, texture); // first frame 1 second
                ku_anim_after.Frames[1].Duration = 100; // second frame 0.1 second
                ku_anim_after.Alpha = 0.0f;
                entity_0.AddComponent(ku_anim_after);

                // Six seconds after event 8, hands over from the laugh to the blink animation. The
                // blink animation starts at alpha 0 and has no show component of its own, while
                // the laugh is shown on event 8 by the component below.
                GxSwitchOnEvent switch_ku = new GxSwitchOnEvent(ku_anim, ku_anim_after, 8, 6000);
                entity_0.AddComponent(switch_ku);

                GxShowOnEvent show = new GxShowOnEvent(ku_anim, 8);
                entity_0.AddComponent(show);
            }
            {
                DeleteOnEvent deletion = new DeleteOnEvent(entity_0, 9);
                entity_0.AddComponent(deletion);
            }
            ret.Add(entity_0);

            // Left Stuff
            Entity slide_left = new Entity();
            // Base
            PositionInformationComponent base_head_posinfo = new PositionInformationComponent();
            {
                base_head_posinfo.Position = new Vector3((float)(0 - 400), 942, 0);
                slide_left.AddComponent(base_head_posinfo);

                Texture2D textureArgh = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/slideinbg_left");
                GxStaticImage left_slide_back = new GxStaticImage(base_head_posinfo, textureArgh, new Vector2(textureArgh.Width, textureArgh.Height), textureArgh.Bounds, GRAPHICS_LAYER.OVERLAY2);
                slide_left.AddComponent(left_slide_back);

                // Slides the panel from x = −400 to half its texture width at 5500 ms over 500 ms.
                // For example, a 600 px wide panel lands at 300. Both movements receive
                // base_head_posinfo.Position as a copied Vector3 taken before anything moves, so
                // the return trip goes back to −400.
                EventLinearMovement linm_1 = new EventLinearMovement(slide_left, 8, base_head_posinfo, base_head_posinfo.Position, new Vector3(textureArgh.Width / 2, 942, 0),
                5000 + 500, 500, false, false);
                linm_1.IsSystemComponent = true;
                slide_left.AddComponent(linm_1);

                // Returns the panel at 11500 ms over 500 ms, after the ant's subtitle has begun
                // fading at 11000 ms.
                EventLinearMovement linm_2 = new EventLinearMovement(slide_left, 8, base_head_posinfo, new Vector3(textureArgh.Width / 2, 942, 0), base_head_posinfo.Position,
                10000 + 1500, 500, false, false);
                linm_2.IsSystemComponent = true;
                slide_left.AddComponent(linm_2);
            }
            // Ant	
            PositionInformationComponent ant_posinfo = new PositionInformationComponent();
            // Declared outside the ant block so the mouth block can read the ant's width. The ant
            // block must stay first, or C# definite assignment rejects the later use.
            Texture2D textureAnt;
            {
                ant_posinfo.Position = new Vector3(0 - 600, 922, 0);
                slide_left.AddComponent(ant_posinfo);

                textureAnt = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/ant");
                GxStaticImage left_slide_ant = new GxStaticImage(ant_posinfo, textureAnt, new Vector2(textureAnt.Width, textureAnt.Height), textureAnt.Bounds, GRAPHICS_LAYER.OVERLAY3);
                slide_left.AddComponent(left_slide_ant);

                // The ant starts at −600, further out than the panel's −400, and takes 600 ms
                // instead of 500, so both begin moving at 5500 ms. It rests at Width/2 + 60 and
                // leaves again at 11500 ms together with the panel.
                EventLinearMovement linm_ant_1 = new EventLinearMovement(slide_left, 8, ant_posinfo, ant_posinfo.Position, new Vector3(textureAnt.Width / 2 + 60, 922, 0),
                5000 + 500, 600, false, false);
                linm_ant_1.IsSystemComponent = true;
                slide_left.AddComponent(linm_ant_1);

                EventLinearMovement linm_ant_2 = new EventLinearMovement(slide_left, 8, ant_posinfo, new Vector3(textureAnt.Width / 2 + 60, 922, 0), ant_posinfo.Position,
                10000 + 1500, 600, false, false);
                linm_ant_2.IsSystemComponent = true;
                slide_left.AddComponent(linm_ant_2);
            }
            // Ant Mouth	
            PositionInformationComponent ant_mouth_posinfo = new PositionInformationComponent();
            {
                // The mouth is placed once at the ant's resting X plus 110 px, at Y 860, and does
                // not move with the ant. It therefore stays at alpha 0 until 6100 ms, which is
                // exactly when the ant arrives (5500 + 600).
                ant_mouth_posinfo.Position = new Vector3(textureAnt.Width / 2 + 170, 860, 0);
                slide_left.AddComponent(ant_mouth_posinfo);

                Texture2D texture = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/ant_mouth");
                AnAnimation ant_mouth_anim = new AnAnimation(ant_mouth_posinfo, texture, new Vector2(texture.Width / 2, texture.Height), 60, 2, true, GRAPHICS_LAYER.OVERLAY4);
                ant_mouth_anim.Alpha = 0.0f;
                slide_left.AddComponent(ant_mouth_anim);

                // The mouth shows from 6100 ms, fading in over 300 ms, and fades out at 11000 ms,
                // before the ant leaves at 11500. This matches the ant subtitle, which is visible
                // from 6000 ms.
                GxLinearFadeInOnEvent fadein = new GxLinearFadeInOnEvent(8, ant_mouth_anim, 5100 + 1000, 300);
                slide_left.AddComponent(fadein);
                GxLinearFadeOutOnEvent fadeout = new GxLinearFadeOutOnEvent(8, ant_mouth_anim, 10000 + 1000, 300);
                slide_left.AddComponent(fadeout);
            }
            {
                DeleteOnEvent deletion = new DeleteOnEvent(slide_left, 9);
                slide_left.AddComponent(deletion);
            }
            ret.Add(slide_left);

            // Right Stuff
            Entity slide_right = new Entity();
            // Right Base
            {
                PositionInformationComponent right_base_posinfo = new PositionInformationComponent();
                right_base_posinfo.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH + 400, 942, 0);
                slide_right.AddComponent(right_base_posinfo);

                Texture2D textureArgh = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/slideinbg_right");
                GxStaticImage right_slide_back = new GxStaticImage(right_base_posinfo, textureArgh, new Vector2(textureArgh.Width, textureArgh.Height), textureArgh.Bounds, GRAPHICS_LAYER.OVERLAY2);
                slide_right.AddComponent(right_slide_back);

                // The right panel starts 400 px past the right edge and slides to VIRTUAL_WIDTH
                // minus half its width at 12000 ms over 500 ms. It returns at 18000 ms.
                EventLinearMovement linm_1 = new EventLinearMovement(slide_right, 8, right_base_posinfo, right_base_posinfo.Position, new Vector3(GraphicsEngine.VIRTUAL_WIDTH - textureArgh.Width / 2, 942, 0),
                10000 + 2000, 500, false, false);
                linm_1.IsSystemComponent = true;
                slide_right.AddComponent(linm_1);

                EventLinearMovement linm_2 = new EventLinearMovement(slide_right, 8, right_base_posinfo, new Vector3(GraphicsEngine.VIRTUAL_WIDTH - textureArgh.Width / 2, 942, 0), right_base_posinfo.Position,
                10000 + 2000 + 6000, 500, false, false);
                linm_2.IsSystemComponent = true;
                slide_right.AddComponent(linm_2);
            }
            // Fly	
            Texture2D textureFly;
            {
                PositionInformationComponent fly_posinfo = new PositionInformationComponent();
                fly_posinfo.Position = new Vector3(1920 + 600, 922, 0);
                slide_right.AddComponent(fly_posinfo);

                textureFly = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/fly");
                // The fly sheet also holds 2 frames, each half the texture width, at 25 per frame,
                // which is faster than the mouths' 60.
                AnAnimation fly_anim = new AnAnimation(fly_posinfo, textureFly, new Vector2(textureFly.Width / 2, textureFly.Height), 25, 2, true, GRAPHICS_LAYER.OVERLAY3);
                slide_right.AddComponent(fly_anim);

                // The fly comes in from x = 1920 + 600 at 12000 ms over 600 ms and arrives at
                // 12600 ms, when its mouth starts fading in. It leaves at 18000 ms along with its
                // panel.
                EventLinearMovement linm_1 = new EventLinearMovement(slide_right, 8, fly_posinfo, fly_posinfo.Position, new Vector3(GraphicsEngine.VIRTUAL_WIDTH - textureFly.Width / 2 + 60, 922, 0),
                10000 + 2000, 600, false, false);
                linm_1.IsSystemComponent = true;
                slide_right.AddComponent(linm_1);

                EventLinearMovement linm_2 = new EventLinearMovement(slide_right, 8, fly_posinfo, new Vector3(GraphicsEngine.VIRTUAL_WIDTH - textureFly.Width / 2 + 60, 922, 0), fly_posinfo.Position,
                10000 + 2000 + 6000, 600, false, false);
                linm_2.IsSystemComponent = true;
                slide_right.AddComponent(linm_2);
            }
            // Fly Mouth
            {
                PositionInformationComponent fly_mouth_posinfo = new PositionInformationComponent();
                // The mouth uses the fly's resting X, computed the same way as the fly's target,
                // and sits at Y 770, 152 px above the fly's 922. Changing one X formula without
                // the other misplaces the mouth.
                fly_mouth_posinfo.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH - textureFly.Width / 2 + 60, 770, 0);
                slide_left.AddComponent(fly_mouth_posinfo);

                Texture2D texture = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/fly_mouth");
                AnAnimation fly_mouth_anim = new AnAnimation(fly_mouth_posinfo, texture, new Vector2(texture.Width / 2, texture.Height), 60, 2, true, GRAPHICS_LAYER.OVERLAY4);
                fly_mouth_anim.Alpha = 0.0f;
                slide_left.AddComponent(fly_mouth_anim);

                // The mouth fades in at 12600 ms over 300 ms and out at 17500 ms over 300 ms, so
                // it has faded before the fly starts leaving at 18000 ms.
                GxLinearFadeInOnEvent fadein = new GxLinearFadeInOnEvent(8, fly_mouth_anim, 12600, 300);
                slide_left.AddComponent(fadein);
                GxLinearFadeOutOnEvent fadeout = new GxLinearFadeOutOnEvent(8, fly_mouth_anim, 17500, 300);
                slide_left.AddComponent(fadeout);
            }
            {
                DeleteOnEvent deletion = new DeleteOnEvent(slide_right, 9);
                slide_right.AddComponent(deletion);
            }
            ret.Add(slide_right);

            // Subtitles
            Entity entity_title = new Entity();
            {
                PositionInformationComponent position1 = new PositionInformationComponent();
                // There are three anchors on Y 942: centre (960) for King Goo, 250 px right (1210)
                // for the ant line, and 250 px left (710) for the fly line.
                position1.Position = new Vector3(1920 / 2, 942, 0);
                entity_title.AddComponent(position1);

                PositionInformationComponent position2 = new PositionInformationComponent();
                position2.Position = new Vector3(1920 / 2 + 250, 942, 0);
                entity_title.AddComponent(position2);

                PositionInformationComponent position3 = new PositionInformationComponent();
                position3.Position = new Vector3(1920 / 2 - 250, 942, 0);
                entity_title.AddComponent(position3);

                // TEXT 1: King Goo
                GxText text1 = new GxText(position1, GRAPHICS_LAYER.OVERLAY2, "King Goo: Muahahaha!", new Rectangle(0, 20, 1820, 100), Color.White,
                    false, false, false, true);
                text1.Alpha = 0.0f;
                entity_title.AddComponent(text1);

                // TEXT 2: Ant
                GxText text2 = new GxText(position2, GRAPHICS_LAYER.OVERLAY2, "Ant: Uh, I don't think it's us that you should be worried about.",
                    new Rectangle(0, 20, 1300, 100), Color.White, false, true, false, true);
                text2.Alpha = 0.0f;
                entity_title.AddComponent(text2);

                // TEXT 3: Fly
                GxText text3 = new GxText(position3, GRAPHICS_LAYER.OVERLAY2, "Fly: Yeah, it's the giants living in the castle behind you that you should talk to.",
                    new Rectangle(0, 20, 1300, 100), Color.White, false, true, false, true);
                text3.Alpha = 0.0f;
                entity_title.AddComponent(text3);

                // FADE INs
                GxLinearFadeInOnEvent fadein = new GxLinearFadeInOnEvent(8, text1, 0 + 500, 500);
                entity_title.AddComponent(fadein);
                GxLinearFadeInOnEvent fadein1 = new GxLinearFadeInOnEvent(8, text2, 5000 + 1000, 500);
                entity_title.AddComponent(fadein1);
                GxLinearFadeInOnEvent fadein2 = new GxLinearFadeInOnEvent(8, text3, 12000 + 1000, 500);
                entity_title.AddComponent(fadein2);

                // FADE Outs
                GxLinearFadeOutOnEvent fadeout = new GxLinearFadeOutOnEvent(8, text1, 4250 + 500, 500);
                entity_title.AddComponent(fadeout);
                GxLinearFadeOutOnEvent fadeout1 = new GxLinearFadeOutOnEvent(8, text2, 10000 + 1000, 500);
                entity_title.AddComponent(fadeout1);
                GxLinearFadeOutOnEvent fadeout2 = new GxLinearFadeOutOnEvent(8, text3, 17000 + 1000, 500);
                entity_title.AddComponent(fadeout2);
            }

            {
                DeleteOnEvent deletion = new DeleteOnEvent(entity_title, 9);
                entity_title.AddComponent(deletion);
            }
            ret.Add(entity_title);

            // Moonpieces
            Entity entity_rr = new Entity();
            {
                {
                    DeleteOnEvent deletion = new DeleteOnEvent(entity_rr, 9);
                    entity_rr.AddComponent(deletion);
                }

                // Four fixed points, written as offsets: (580, 590), (1260, 400), (1360, 700) and
                // (400, 500).
                Vector3 posi1 = new Vector3(900 - 320, 1050 - 460, 0);
                Vector3 posi2 = new Vector3(1260, 1100 - 700, 0);
                Vector3 posi3 = new Vector3(1360, 1150 - 450, 0);
                Vector3 posi4 = new Vector3(400, 750 - 250, 0);

                PositionInformationComponent pos1 = new PositionInformationComponent();
                pos1.Position = posi1;
                entity_rr.AddComponent(pos1);

                PositionInformationComponent pos2 = new PositionInformationComponent();
                pos2.Position = posi2;
                entity_rr.AddComponent(pos2);

                PositionInformationComponent pos3 = new PositionInformationComponent();
                pos3.Position = posi3;
                entity_rr.AddComponent(pos3);

                PositionInformationComponent pos4 = new PositionInformationComponent();
                pos4.Position = posi4;
                entity_rr.AddComponent(pos4);

                Texture2D floor1 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/laugh1");
                Texture2D floor2 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/laugh2");
                Texture2D floor3 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/laugh3");
                Texture2D floor4 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/laugh4");

                GxStaticImage final3a = new GxStaticImage(pos1, floor1, new Vector2(floor1.Width, floor1.Height), floor1.Bounds, GRAPHICS_LAYER.FRONT3);
                GxStaticImage final4a = new GxStaticImage(pos2, floor2, new Vector2(floor2.Width, floor2.Height), floor2.Bounds, GRAPHICS_LAYER.FRONT3);
                GxStaticImage final5a = new GxStaticImage(pos3, floor3, new Vector2(floor3.Width, floor3.Height), floor3.Bounds, GRAPHICS_LAYER.FRONT3);
                GxStaticImage final6a = new GxStaticImage(pos4, floor4, new Vector2(floor4.Width, floor4.Height), floor4.Bounds, GRAPHICS_LAYER.FRONT3);
                final3a.Alpha = 0.0f;
                final4a.Alpha = 0.0f;
                final5a.Alpha = 0.0f;
                final6a.Alpha = 0.0f;
                entity_rr.AddComponent(final3a);
                entity_rr.AddComponent(final4a);
                entity_rr.AddComponent(final5a);
                entity_rr.AddComponent(final6a);

                // A duration of 0 makes each piece appear at once. They pop in at 0, 1250, 2500
                // and 3750 ms, one every 1250 ms.
                GxLinearFadeInOnEvent fadein1 = new GxLinearFadeInOnEvent(8, final3a, 0 + 0, 0);
                GxLinearFadeInOnEvent fadein2 = new GxLinearFadeInOnEvent(8, final4a, 5000 - 3750 + 0, 0);
                GxLinearFadeInOnEvent fadein3 = new GxLinearFadeInOnEvent(8, final5a, 5000 - 2500 + 0, 0);
                GxLinearFadeInOnEvent fadein4 = new GxLinearFadeInOnEvent(8, final6a, 5000 - 1250 + 0, 0);
                entity_rr.AddComponent(fadein1);
                entity_rr.AddComponent(fadein2);
                entity_rr.AddComponent(fadein3);
                entity_rr.AddComponent(fadein4);

                // All four vanish together at 4750 ms, the same offset at which King Goo's line
                // begins fading out.
                GxLinearFadeOutOnEvent fadeout1 = new GxLinearFadeOutOnEvent(8, final3a, 4750, 0);
                GxLinearFadeOutOnEvent fadeout2 = new GxLinearFadeOutOnEvent(8, final4a, 4750, 0);
                GxLinearFadeOutOnEvent fadeout3 = new GxLinearFadeOutOnEvent(8, final5a, 4750, 0);
                GxLinearFadeOutOnEvent fadeout4 = new GxLinearFadeOutOnEvent(8, final6a, 4750, 0);
                entity_rr.AddComponent(fadeout1);
                entity_rr.AddComponent(fadeout2);
                entity_rr.AddComponent(fadeout3);
                entity_rr.AddComponent(fadeout4);

                ret.Add(entity_rr);
            }

            // Fade to black
            Entity entity_divider = new Entity();
            {
                PositionInformationComponent posinfo = new PositionInformationComponent();
                posinfo.Position = new Vector3(1920 / 2, 1080, 0);
                entity_divider.AddComponent(posinfo);

                // Same 1×1 black-pixel technique as Scene1's overlay, but sized with the literal
                // 1920×1080 and drawn on OVERLAY2.
                Texture2D blackTexture = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
                Color[] blackData = new Color[1];
                blackData[0] = new Color(0f, 0f, 0f, 1f);
                blackTexture.SetData<Color>(blackData);

                GxStaticImage divide_img = new GxStaticImage(posinfo, blackTexture, new Vector2(1920, 1080), blackTexture.Bounds, GRAPHICS_LAYER.OVERLAY2, true);
                divide_img.Alpha = 0.0f;
                entity_divider.AddComponent(divide_img);

                // Fades to black from 18500 ms over 1000 ms. It reaches full black at 19500 ms,
                // exactly when entity_control raises event 9 and every Scene7 entity, this one
                // included, is deleted.
                GxLinearFadeInOnEvent fadein = new GxLinearFadeInOnEvent(8, divide_img, 18000 + 500, 1000);
                entity_divider.AddComponent(fadein);

                DeleteOnEvent deletion = new DeleteOnEvent(entity_divider, 9);
                entity_divider.AddComponent(deletion);

                ret.Add(entity_divider);
            }

            // Scene end event
            Entity entity_control = new Entity();
            {
                // On event 8, raises event 9 after 19500 ms (18500 + 1000). This must stay equal
                // to the end of the fade above, or the scene would cut before or after full black.
                EventTimerOnEvent events = new EventTimerOnEvent(8, 18500 + 1000, 9, false);
                entity_control.AddComponent(events);

                DeleteOnEvent deletion = new DeleteOnEvent(entity_control, 9);
                entity_control.AddComponent(deletion);

                ret.Add(entity_control);
            }

            return ret;
        }
    }
}
