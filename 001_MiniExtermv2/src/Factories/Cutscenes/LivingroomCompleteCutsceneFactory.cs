/*
 * Builds the entities for a three-scene cutscene that runs on numbered trigger events, and posts
 * the first event. The entry method resets the camera and gathers the entities from Scene1, Scene2
 * and Scene3. It adds an entity that changes to the demo end screen, and it registers outro audio
 * with the screen manager. Each scene's components listen for their own event (2, 3 or 4). Each
 * scene also ends with a timer entity built from that event, a delay and the next event: 2→3 after
 * 23000, 3→4 after 14000, and 4→13 after 29000. Event 13 triggers the screen change, so only event
 * 2 needs to be posted here.
 */
using System;
using System.Collections.Generic;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Components.Audio;

namespace MiniExterm_v2.Factories.Cutscenes
{
    /// <summary>
    /// Stateless factory: every entity and texture it returns is created fresh on each call to
    /// CreateLivingroomCompleteCutScene.
    /// </summary>
    public class LivingroomCompleteCutsceneFactory
    {
        /// <summary>
        /// Returns the cutscene's entities to the caller; the audio entity is the one exception and
        /// goes to ScreenManager.persistentEntities instead. The results object is only handed on
        /// to the DemoEndScreen instances.
        /// </summary>
        public static List<Entity> CreateLivingroomCompleteCutScene(ResultsScreen results)
        {
            List<Entity> tmp = new List<Entity>();

            // The camera is reset before the scenes are built, so the screen-space coordinates
            // used below (960 as horizontal centre, 1920 and 1080 as the edges) land where they
            // are meant to.
            GraphicsEngine.camera.Reset();

            // Add black bars.
            tmp.Add(CommonEntityFactory.WideScreenBars());

            // Add main scenes.
            tmp.AddRange(Scene1());
            // Scene2 and Scene3 entities exist from the start but stay hidden (alpha 0 or
            // off-screen) until events 3 and 4 arrive.
            tmp.AddRange(Scene2());
            tmp.AddRange(Scene3());

            // Add screen change at the end or on OK press.
            Entity skipMessageEntity = new Entity();
            // Ends the cutscene on event 13, which is raised by Scene3's timer once its 29000
            // delay has run.
            EventScreenChange skipMessageCue = new EventScreenChange(13, new DemoEndScreen(results));
            skipMessageEntity.AddComponent(skipMessageCue);
            PositionInformationComponent skipMessagePosition = new PositionInformationComponent();
            skipMessagePosition.Position = new Vector3(960, 1080, 0);
            skipMessageEntity.AddComponent(skipMessagePosition);
            // Also lets the player skip at any moment with MENU_CONFIRM. This skip builds its own
            // DemoEndScreen from the same results, separate from the one used on event 13.
            InRawChangeScreen skipMessageInput = new InRawChangeScreen(InputEngine.Action.MENU_CONFIRM, new DemoEndScreen(results));
            skipMessageEntity.AddComponent(skipMessageInput);
            tmp.Add(skipMessageEntity);

            // Add persitent sound entity.
            Entity audioEntity = new Entity();
            PositionInformationComponent audioPosition = new PositionInformationComponent();
            audioPosition.Position = new Vector3(960, 1080, 0);
            audioEntity.AddComponent(audioPosition);
            // The outro cue plays from an entity at the same (960, 1080) position as the
            // screen-change entity.
            AudioBackground background = new AudioBackground(audioPosition, AudioManager.GetCue("BossGeneralOutro"));
            audioEntity.AddComponent(background);
            // The audio entity goes into the screen manager's persistent list and not into tmp, so
            // it is kept apart from the entities this screen returns and later deletes.
            ScreenManager.persistentEntities.Add(audioEntity);

            // Throw events to start cutscene.
            TriggerEventMessage beginCutsceneEvent = new TriggerEventMessage(2);
            TriggerEventMessage middleCutsceneEvent = new TriggerEventMessage(3);
            TriggerEventMessage endCutsceneEvent = new TriggerEventMessage(4);
            TriggerEventMessage finalCutsceneEvent = new TriggerEventMessage(13);
            // Posting event 2 starts Scene1. Events 3, 4 and 13 come later from the chained timer
            // entities, not from this method.
            GameController.AddMessage(beginCutsceneEvent);

            return tmp;
        }

        /// <summary>
        /// King Goo scene. Everything listens to event 2, and the scene's main entities delete
        /// themselves on event 3. Its time values line up on shared moments: 3000, 8000 and 13000
        /// are where the subtitles change.
        /// </summary>
        private static List<Entity> Scene1()
        {
            List<Entity> tmp = new List<Entity>();

            // Add screen fade in.
            tmp.Add(CommonEntityFactory.FadeFromColorOverlay(1000, 2000, Color.White));

            // Add standard background.
            tmp.Add(CommonEntityFactory.Background(Color.White, 2, 3));

            // King Goo celebration screen.
            Entity bgEntity = new Entity();
            PositionInformationComponent bgPosition = new PositionInformationComponent();
            bgPosition.Position = new Vector3(960, 1090, 0);
            Texture2D bgTexture = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene1/bg1");
            // The image sits at y 1090 with a (0, -248) offset. Scene2 and Scene3 use the same
            // placement for their backgrounds, so the three backgrounds line up.
            GxStaticImage bgGx = new GxStaticImage(bgPosition, bgTexture, new Vector2(bgTexture.Width, bgTexture.Height), bgTexture.Bounds, GRAPHICS_LAYER.BACK3, false, new Vector2(0, -248.0f));
            bgEntity.AddComponent(bgGx);
            // Fades this background out with the timing (13000, 2000), the same pair given to the
            // king_goo_black fade-in below, so the two cross-fade at the third subtitle.
            GxLinearFadeOutOnEvent bgFade = new GxLinearFadeOutOnEvent(2, bgGx, 13000, 2000);
            bgEntity.AddComponent(bgFade);
            ParticlesOnEvent bgParticle = new ParticlesOnEvent(2, ParticleEmitterFactory.LivingroomCompleteScene1);
            bgEntity.AddComponent(bgParticle);
            // Removes the background when event 3 starts Scene2.
            DeleteOnEvent bgDeleter = new DeleteOnEvent(bgEntity, 3);
            bgEntity.AddComponent(bgDeleter);
            bgEntity.AddComponent(bgPosition);
            bgEntity.AddComponent(bgGx);
            tmp.Add(bgEntity);

            // One entity holds all of King Goo's layers, so a single DeleteOnEvent on event 3
            // removes them together.
            Entity people = new Entity();

            Texture2D body = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene1/king_goo_body");
            PositionInformationComponent peoplePosition = new PositionInformationComponent();
            peoplePosition.Position = new Vector3(960, 842, 0);
            people.AddComponent(peoplePosition);
            // The body fades in quickly (250) once event 2 fires; the expression images share
            // peoplePosition so they stay drawn over it.
            GxStaticImage peopleBody = new GxStaticImage(peoplePosition, body, new Vector2(body.Width, body.Height), body.Bounds, GRAPHICS_LAYER.BACK1);
            peopleBody.Alpha = 0.0f;
            people.AddComponent(peopleBody);
            GxLinearFadeInOnEvent peopleBodyFade = new GxLinearFadeInOnEvent(2, peopleBody, 250.0);
            people.AddComponent(peopleBodyFade);

            Texture2D kingGooBlackTexture = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene1/king_goo_black");
            PositionInformationComponent peopleBlackPosition = new PositionInformationComponent();
            peopleBlackPosition.Position = new Vector3(960, 1080, 0);
            people.AddComponent(peopleBlackPosition);
            // Uses its own position at y 1080 with a -238 offset rather than peoplePosition. It
            // stays invisible until the 13000 cross-fade with the background.
            GxStaticImage peopleBlack = new GxStaticImage(peopleBlackPosition, kingGooBlackTexture, new Vector2(kingGooBlackTexture.Width, kingGooBlackTexture.Height), kingGooBlackTexture.Bounds, GRAPHICS_LAYER.BACK1, false, new Vector2(0, -238));
            peopleBlack.Alpha = 0.0f;
            people.AddComponent(peopleBlack);
            GxLinearFadeInOnEvent peopleBlackFade = new GxLinearFadeInOnEvent(2, peopleBlack, 13000, 2000);
            people.AddComponent(peopleBlackFade);


            Texture2D kingGooExpression1Texture = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene1/expression1");
            // First expression on the MAIN layer, drawn above the BACK1 body at the same position.
            GxStaticImage kingGooExpression1 = new GxStaticImage(peoplePosition, kingGooExpression1Texture, new Vector2(kingGooExpression1Texture.Width, kingGooExpression1Texture.Height), kingGooExpression1Texture.Bounds, GRAPHICS_LAYER.MAIN);
            kingGooExpression1.Alpha = 0.0f;
            people.AddComponent(kingGooExpression1);
            GxLinearFadeInOnEvent expression1Fade = new GxLinearFadeInOnEvent(2, kingGooExpression1, 200.0);
            people.AddComponent(expression1Fade);
            GxLinearFadeOutOnEvent expression1Fade2 = new GxLinearFadeOutOnEvent(2, kingGooExpression1, 8000, 0);
            people.AddComponent(expression1Fade2);

            Texture2D sweat = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene1/sweat");
            PositionInformationComponent sweatPosition = new PositionInformationComponent();
            // The x value lines the sweat image's half-width up against the body's half-width. For
            // example, a body 400 wide and sweat 60 wide gives 960 + 200 - 30 = 1130. Integer
            // division drops odd half-pixels.
            sweatPosition.Position = new Vector3(960 + (body.Width / 2) - (sweat.Width / 2), 540, 0);
            people.AddComponent(sweatPosition);
            GxStaticImage sweatGx = new GxStaticImage(sweatPosition, sweat, new Vector2(sweat.Width, sweat.Height), sweat.Bounds, GRAPHICS_LAYER.FRONT1);
            sweatGx.Alpha = 0.0f;
            people.AddComponent(sweatGx);
            GxLinearFadeInOnEvent sweatGxFade1 = new GxLinearFadeInOnEvent(2, sweatGx, 200.0);
            people.AddComponent(sweatGxFade1);
            // The start and end points are read from sweatPosition.Position now, before any
            // movement. From 3000 the sweat slides 200 down over 3000, and it fades out from 5000
            // over 1000, so it is gone by 6000.
            EventLinearMovement sweatPopIn = new EventLinearMovement(people, 2, sweatPosition, sweatPosition.Position, sweatPosition.Position + new Vector3(0, 200, 0), 3000, 3000, false);
            people.AddComponent(sweatPopIn);
            GxLinearFadeOutOnEvent sweatGxFade2 = new GxLinearFadeOutOnEvent(2, sweatGx, 5000, 1000);
            people.AddComponent(sweatGxFade2);

            Texture2D expression2Texture = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene1/expression2");
            GxStaticImage kingGooExpression2 = new GxStaticImage(peoplePosition, expression2Texture, new Vector2(expression2Texture.Width, expression2Texture.Height), expression2Texture.Bounds, GRAPHICS_LAYER.MAIN);
            kingGooExpression2.Alpha = 0.0f;
            people.AddComponent(kingGooExpression2);
            GxLinearFadeInOnEvent expressionImage2Fade = new GxLinearFadeInOnEvent(2, kingGooExpression2, 8000, 0);
            people.AddComponent(expressionImage2Fade);

            Texture2D angrySignTexture = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene1/angry_sign");
            PositionInformationComponent angrySignPosition = new PositionInformationComponent();
            // Places the sign near the body's left half. For a body 400 wide, x = 960 - 200 + 35 =
            // 795, and y is 525.
            angrySignPosition.Position = new Vector3(960 - (body.Width / 2) + 30 + 5, 540 - 15, 0);
            people.AddComponent(angrySignPosition);
            GxStaticImage angrySignGx = new GxStaticImage(angrySignPosition, angrySignTexture, new Vector2(angrySignTexture.Width, angrySignTexture.Height), angrySignTexture.Bounds, GRAPHICS_LAYER.FRONT1);
            angrySignGx.Alpha = 0.0f;
            people.AddComponent(angrySignGx);

            GxLinearFadeInOnEvent angrySignFadeIn = new GxLinearFadeInOnEvent(2, angrySignGx, 8000, 0);
            people.AddComponent(angrySignFadeIn);

            // The sign pulsates from 8000, the moment it fades in, with arguments 250 and 0.66 on
            // event 2.
            GxPulsateOnEvent angrySignPulse = new GxPulsateOnEvent(angrySignGx, 8000, 250, 0.66f, 2);
            people.AddComponent(angrySignPulse);

            // Subtitles run back to back: 3000–8000, 8000–13000 and 13000–19000, all measured from
            // event 2.
            CommonEntityFactory.AddSubtitle(people, "King Goo: You defeated The General!", 2, 3000, 8000);
            CommonEntityFactory.AddSubtitle(people, "King Goo: No matter, you still can't defeat me!", 2, 8000, 13000);
            CommonEntityFactory.AddSubtitle(people, "King Goo: Come to the next room and catch me if you can, Exterminator!", 2, 13000, 19000);

            DeleteOnEvent peopleDeleter = new DeleteOnEvent(people, 3);
            people.AddComponent(peopleDeleter);

            tmp.Add(people);

            // Add screen fade out.
            tmp.Add(CommonEntityFactory.FadeToColor(2, 3, 18000, 3000, Color.White));

            // Timer to start next scene.
            Entity timer = new Entity();
            // Raises event 3 23000 after event 2, then the timer deletes itself on that same
            // event.
            EventTimerOnEvent timerTrigger = new EventTimerOnEvent(2, 23000, 3);
            timer.AddComponent(timerTrigger);
            DeleteOnEvent timerDeleter = new DeleteOnEvent(timer, 3);
            timer.AddComponent(timerDeleter);
            tmp.Add(timer);

            return tmp;
        }

        /// <summary>
        /// Selrelia's first scene, driven by event 3. Its entities delete on event 4, which its
        /// timer raises 14000 after event 3.
        /// </summary>
        private static List<Entity> Scene2()
        {
            List<Entity> tmp = new List<Entity>();

            // White background fade.
            Entity bgEntity = new Entity();
            PositionInformationComponent bgPosition = new PositionInformationComponent();
            bgPosition.Position = new Vector3(960, 1080, 0);

            // A 1×1 white texture is created on the graphics device at each call and stretched to
            // 1920×1080 below. This gives a full-screen white layer on FRONT3 that continues
            // Scene1's fade to white.
            Texture2D white = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1);
            white.SetData(new Color[] { Color.White });

            GxStaticImage bgGx = new GxStaticImage(bgPosition, white, new Vector2(1920, 1080), white.Bounds, GRAPHICS_LAYER.FRONT3, true);
            bgGx.Alpha = 0.0f;
            // The overlay is shown on event 3 and then fades out (500, 1000), revealing the Scene2
            // background underneath.
            GxShowOnEvent bgFade = new GxShowOnEvent(bgGx, 3);
            bgEntity.AddComponent(bgFade);
            GxLinearFadeOutOnEvent bgFade2 = new GxLinearFadeOutOnEvent(3, bgGx, 500, 1000);
            bgFade2.IsSystemComponent = true;
            DeleteOnEvent bgDeleter = new DeleteOnEvent(bgEntity, 4);
            bgEntity.AddComponent(bgDeleter);

            bgEntity.AddComponent(bgFade2);
            bgEntity.AddComponent(bgPosition);
            bgEntity.AddComponent(bgGx);
            tmp.Add(bgEntity);

            // Add background.
            Entity bg = new Entity();

            PositionInformationComponent position = new PositionInformationComponent();
            position.Position = new Vector3(960, 1090, 0);
            Texture2D bgTexture = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene2/bg");

            GxStaticImage gx = new GxStaticImage(position, bgTexture, new Vector2(bgTexture.Width, bgTexture.Height), bgTexture.Bounds, GRAPHICS_LAYER.BACK3, false, new Vector2(0, -248));
            gx.Alpha = 0.0f;
            bg.AddComponent(gx);
            // With a timing of 0, the background becomes visible as soon as event 3 arrives, while
            // the white overlay still covers it.
            GxLinearFadeInOnEvent bgFadeIn = new GxLinearFadeInOnEvent(3, gx, 0);
            bg.AddComponent(bgFadeIn);
            DeleteOnEvent bgdel = new DeleteOnEvent(bg, 4);
            ParticlesOnEvent bgpart = new ParticlesOnEvent(3, ParticleEmitterFactory.LivingroomCompleteScene2);
            bg.AddComponent(bgpart);
            bg.AddComponent(bgdel);

            bg.AddComponent(position);
            bg.AddComponent(gx);
            tmp.Add(bg);

            Entity people = new Entity();

            Texture2D selrelia = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene2/selrelia");
            PositionInformationComponent peoplePosition = new PositionInformationComponent();
            // Starts the character at minus half its width and moves it right by one full width,
            // ending at plus half its width. For example, a width of 600 moves from -300 to 300,
            // starting at 2000 over 1000.
            peoplePosition.Position = new Vector3(0 - (selrelia.Width / 2), 842, 0);
            bg.AddComponent(peoplePosition);
            GxStaticImage peopleBody = new GxStaticImage(peoplePosition, selrelia, new Vector2(selrelia.Width, selrelia.Height), selrelia.Bounds, GRAPHICS_LAYER.BACK1);
            peopleBody.Alpha = 0.0f;
            bg.AddComponent(peopleBody);
            GxLinearFadeInOnEvent peopleBodyFade = new GxLinearFadeInOnEvent(3, peopleBody, 0);
            bg.AddComponent(peopleBodyFade);

            EventLinearMovement peoplePopIn = new EventLinearMovement(people, 3, peoplePosition, peoplePosition.Position, peoplePosition.Position + new Vector3(selrelia.Width, 0, 0), 2000, 1000, false);
            peoplePopIn.IsSystemComponent = true;
            people.AddComponent(peoplePopIn);

            Texture2D mouth = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene2/selrelia_mouth_talking");
            // The frame size is half the texture's width with a count of 2 and an interval of 100,
            // so the mouth flips between two halves of the texture. It is offset (105, -350) from
            // the shared position, so it follows the character's movement.
            AnAnimation peopleTalking = new AnAnimation(peoplePosition, mouth, new Vector2(mouth.Width / 2, mouth.Height), 100, 2, true, GRAPHICS_LAYER.MAIN);
            peopleTalking.Offset = new Vector2(105, -350);
            peopleTalking.Alpha = 0.0f;
            people.AddComponent(peopleTalking);

            // The talking mouth is visible only while Selrelia speaks. It shows from 3000 to 7000
            // and from 8500 to 13000, the same windows as the two subtitles below.
            GxLinearFadeInOnEvent peoplePopTalk = new GxLinearFadeInOnEvent(3, peopleTalking, 3000);
            peoplePopTalk.IsSystemComponent = true;
            people.AddComponent(peoplePopTalk);
            GxLinearFadeOutOnEvent peoplePopOutTalk = new GxLinearFadeOutOnEvent(3, peopleTalking, 7000);
            peoplePopOutTalk.IsSystemComponent = true;
            people.AddComponent(peoplePopOutTalk);

            GxLinearFadeInOnEvent peoplePopTalk2 = new GxLinearFadeInOnEvent(3, peopleTalking, 8500);
            peoplePopTalk2.IsSystemComponent = true;
            people.AddComponent(peoplePopTalk2);
            GxLinearFadeOutOnEvent peoplePopOutTalk2 = new GxLinearFadeOutOnEvent(3, peopleTalking, 13000);
            peoplePopOutTalk2.IsSystemComponent = true;
            people.AddComponent(peoplePopOutTalk2);

            Texture2D ex = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene2/expression");
            GxStaticImage peopleEx = new GxStaticImage(peoplePosition, ex, new Vector2(ex.Width, ex.Height), ex.Bounds, GRAPHICS_LAYER.MAIN, false, new Vector2(0, -500));
            peopleEx.Alpha = 0.0f;
            people.AddComponent(peopleEx);

            // The expression appears instantly at 8500, with the second line of dialogue.
            GxLinearFadeInOnEvent peopleExFade = new GxLinearFadeInOnEvent(3, peopleEx, 8500, 0);
            peopleExFade.IsSystemComponent = true;
            people.AddComponent(peopleExFade);

            CommonEntityFactory.AddSubtitle(people, "Selrelia: Blast! He got away!", 3, 3000, 7000);
            CommonEntityFactory.AddSubtitle(people, "Selrelia: Oh! It looks like he dropped something.", 3, 8500, 13000);

            DeleteOnEvent pdel = new DeleteOnEvent(people, 4);
            people.AddComponent(pdel);
            tmp.Add(people);

            Entity shine = new Entity();

            Texture2D shinetxt = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene2/shine");
            PositionInformationComponent poss = new PositionInformationComponent();
            // The shine sits at a fixed point (1620, 792). It fades in and starts pulsing at 8000,
            // just before the subtitle about the dropped item at 8500.
            poss.Position = new Vector3(1620, 792, 0);
            shine.AddComponent(poss);
            GxStaticImage shinePulse = new GxStaticImage(poss, shinetxt, new Vector2(shinetxt.Width, shinetxt.Height), shinetxt.Bounds, GRAPHICS_LAYER.MAIN);
            shinePulse.Alpha = 0.0f;
            shine.AddComponent(shinePulse);
            GxLinearFadeInOnEvent shineMain = new GxLinearFadeInOnEvent(3, shinePulse, 8000, 0);
            shine.AddComponent(shineMain);
            GxPulsateOnEvent shinepul = new GxPulsateOnEvent(shinePulse, 8000, 400, 0.25f, 3);
            shine.AddComponent(shinepul);
            DeleteOnEvent shines = new DeleteOnEvent(shine, 4);
            shine.AddComponent(shines);
            tmp.Add(shine);

            // Timer to start next scene.
            Entity timer = new Entity();
            // Raises event 4 14000 after event 3, one second after the last subtitle ends at
            // 13000.
            EventTimerOnEvent timerTrigger = new EventTimerOnEvent(3, 14000, 4);
            timer.AddComponent(timerTrigger);
            DeleteOnEvent timerDeleter = new DeleteOnEvent(timer, 4);
            timer.AddComponent(timerDeleter);
            tmp.Add(timer);

            return tmp;
        }


        /// <summary>
        /// Selrelia finds the bug zapper. Driven by event 4, everything here stays until event 13,
        /// which its timer raises 29000 after event 4 and which also triggers the screen change.
        /// </summary>
        private static List<Entity> Scene3()
        {
            List<Entity> tmp = new List<Entity>();

            // Add background.
            Entity bg = new Entity();

            PositionInformationComponent position = new PositionInformationComponent();
            position.Position = new Vector3(960, 1090, 0);
            Texture2D bgTexture = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene3/bg");

            GxStaticImage gx = new GxStaticImage(position, bgTexture, new Vector2(bgTexture.Width, bgTexture.Height), bgTexture.Bounds, GRAPHICS_LAYER.BACK3, false, new Vector2(0, -248));
            gx.Alpha = 0.0f;
            bg.AddComponent(gx);
            GxLinearFadeInOnEvent bgFadeIn = new GxLinearFadeInOnEvent(4, gx, 0);
            bg.AddComponent(bgFadeIn);
            DeleteOnEvent bgdel = new DeleteOnEvent(bg, 13);
            ParticlesOnEvent bgpart = new ParticlesOnEvent(4, ParticleEmitterFactory.LivingroomCompleteScene3);
            bg.AddComponent(bgpart);
            bg.AddComponent(bgdel);

            bg.AddComponent(position);
            bg.AddComponent(gx);
            tmp.Add(bg);

            Entity people = new Entity();

            Texture2D selrelia = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene3/selrelia");
            PositionInformationComponent peoplePosition = new PositionInformationComponent();
            // Starts just off the right edge. The entry move then shifts it by -960 - W/2, which
            // lands it at x 960. For example, with W = 600 it goes from 2220 to 960, starting at
            // 750 over 2000.
            peoplePosition.Position = new Vector3(1920 + (selrelia.Width / 2), 842, 0);
            people.AddComponent(peoplePosition);
            GxStaticImage peopleBody = new GxStaticImage(peoplePosition, selrelia, new Vector2(selrelia.Width, selrelia.Height), selrelia.Bounds, GRAPHICS_LAYER.MAIN);
            peopleBody.Alpha = 0.0f;
            people.AddComponent(peopleBody);
            GxLinearFadeInOnEvent peopleBodyFade = new GxLinearFadeInOnEvent(4, peopleBody, 0);
            peopleBodyFade.IsSystemComponent = true;
            people.AddComponent(peopleBodyFade);

            EventLinearMovement peoplePopIn = new EventLinearMovement(people, 4, peoplePosition, peoplePosition.Position, peoplePosition.Position + new Vector3(-960 - (selrelia.Width / 2), 0, 0), 750, 2000, false);
            peoplePopIn.IsSystemComponent = true;
            people.AddComponent(peoplePopIn);

            CommonEntityFactory.AddSubtitle(people, "Selrelia: I found a bug zapper!", 4, 3000, 7000);

            // Both end points are computed from the starting position captured earlier, because
            // Vector3 is a value type and Position has not moved yet. The exit therefore starts
            // exactly where the entry ended (960) and finishes at -W/2, starting at 7500 over
            // 2000.
            EventLinearMovement peoplePopOut = new EventLinearMovement(people, 4, peoplePosition,
                peoplePosition.Position + new Vector3(-960 - (selrelia.Width / 2), 0, 0),
                peoplePosition.Position + new Vector3(-1920 - selrelia.Width, 0, 0),
                7500, 2000, false);
            peoplePopOut.IsSystemComponent = true;
            people.AddComponent(peoplePopOut);

            DeleteOnEvent pdel = new DeleteOnEvent(people, 13);
            people.AddComponent(pdel);
            tmp.Add(people);

            Entity bugzap = new Entity();

            Texture2D ui1 = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene3/ui1");
            PositionInformationComponent uiPosition = new PositionInformationComponent();
            // The UI starts off-screen to the right, below the vertical centre by half its height.
            // ui2 and ui3 share uiPosition, so all three images move together.
            uiPosition.Position = new Vector3(1920 + (ui1.Width / 2), 540 + (ui1.Height / 2), 0);
            bugzap.AddComponent(uiPosition);
            GxStaticImage ui1Gx = new GxStaticImage(uiPosition, ui1, new Vector2(ui1.Width, ui1.Height), ui1.Bounds, GRAPHICS_LAYER.MAIN);
            bugzap.AddComponent(ui1Gx);
            // Slides the UI to x 960 at 9500 over 2000, after Selrelia has left.
            EventLinearMovement uiPopOut = new EventLinearMovement(bugzap, 4, uiPosition,
                uiPosition.Position,
                uiPosition.Position + new Vector3(-960 - (ui1.Width / 2), 0, 0),
                9500, 2000, false);
            uiPopOut.IsSystemComponent = true;
            bugzap.AddComponent(uiPopOut);

            CommonEntityFactory.AddSubtitle(people, "The bug zapper can now be used!", 4, 12000, 16000);

            Texture2D ui2 = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene3/ui2");
            GxStaticImage ui2Gx = new GxStaticImage(uiPosition, ui2, new Vector2(ui2.Width, ui2.Height), ui2.Bounds, GRAPHICS_LAYER.FRONT1);
            ui2Gx.Alpha = 0.0f;
            bugzap.AddComponent(ui2Gx);
            // The second UI image fades in at 12000 over 2000, in step with the subtitle
            // announcing the zapper.
            GxLinearFadeInOnEvent ui2Fade = new GxLinearFadeInOnEvent(4, ui2Gx, 12000, 2000);
            ui2Fade.IsSystemComponent = true;
            bugzap.AddComponent(ui2Fade);

            CommonEntityFactory.AddSubtitle(people, "Press (Left Trigger) or (Right Trigger) to switch to the bug zapper and use it.", 4, 16500, 20000);

            Texture2D ui3 = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene3/ui3");
            GxStaticImage ui3Gx = new GxStaticImage(uiPosition, ui3, new Vector2(ui3.Width, ui3.Height), ui3.Bounds, GRAPHICS_LAYER.FRONT2);
            ui3Gx.Alpha = 0.0f;
            bugzap.AddComponent(ui3Gx);
            // The third UI layer appears at 18000, during the control hint subtitle (16500–20000).
            GxLinearFadeInOnEvent ui3Fade = new GxLinearFadeInOnEvent(4, ui3Gx, 18000);
            ui3Fade.IsSystemComponent = true;
            bugzap.AddComponent(ui3Fade);
            // Exits from 960 to 1920 + W/2 - 1920 - 2W = -1.5W, starting at 20000 over 2000. For
            // example, W = 400 ends at -600.
            EventLinearMovement ui3PopOut = new EventLinearMovement(bugzap, 4, uiPosition,
                uiPosition.Position + new Vector3(-960 - (ui1.Width / 2), 0, 0),
                uiPosition.Position + new Vector3(-1920 - (ui1.Width * 2), 0, 0),
                20000, 2000, false);
            ui3PopOut.IsSystemComponent = true;
            bugzap.AddComponent(ui3PopOut);

            DeleteOnEvent ui123del = new DeleteOnEvent(bugzap, 13);
            bugzap.AddComponent(ui123del);
            tmp.Add(bugzap);

            Entity people2 = new Entity();

            Texture2D selrelia2 = ContentLoader.Load<Texture2D>(@"Screens/LivingroomComplete/Scene3/selrelia2");
            PositionInformationComponent people2Position = new PositionInformationComponent();
            people2Position.Position = new Vector3(1920 + (selrelia2.Width / 2), 842, 0);
            people2.AddComponent(people2Position);
            GxStaticImage peopl2Body = new GxStaticImage(people2Position, selrelia2, new Vector2(selrelia2.Width, selrelia2.Height), selrelia2.Bounds, GRAPHICS_LAYER.MAIN);
            peopl2Body.Alpha = 0.0f;
            people2.AddComponent(peopl2Body);
            GxLinearFadeInOnEvent peopl2BodyFade = new GxLinearFadeInOnEvent(4, peopl2Body, 0);
            peopl2BodyFade.IsSystemComponent = true;
            people2.AddComponent(peopl2BodyFade);

            // The waypoint times run from 0 to 6500 and start after StartDelay 22000, so the
            // motion spans 22000 to 28500. This finishes just before the 29000 timer raises event
            // 13.
            BSplineWaypointMovement pop = new BSplineWaypointMovement(people2Position, 4);
            // The path enters from the right, then swings ±100 around x 960 - 0 every 500 from
            // 2500 to 5500. It eases to +300 and then leaves to -1.5 times the width; the offsets
            // are all from the starting x of 1920 + W/2.
            pop.Points = new List<Utilities.Waypoint>()
            {
                new Utilities.Waypoint(0, people2Position.Position),
                new Utilities.Waypoint(2500, people2Position.Position + new Vector3(-960 - (selrelia2.Width / 2) + 100, 0, 0)),
                new Utilities.Waypoint(3500, people2Position.Position + new Vector3(-960 - (selrelia2.Width / 2) - 100, 0, 0)),
                new Utilities.Waypoint(4000, people2Position.Position + new Vector3(-960 - (selrelia2.Width / 2) + 100, 0, 0)),
                new Utilities.Waypoint(4500, people2Position.Position + new Vector3(-960 - (selrelia2.Width / 2) - 100, 0, 0)),
                new Utilities.Waypoint(5000, people2Position.Position + new Vector3(-960 - (selrelia2.Width / 2) + 100, 0, 0)),
                new Utilities.Waypoint(5500, people2Position.Position + new Vector3(-960 - (selrelia2.Width / 2) - 100, 0, 0)),
                new Utilities.Waypoint(6000, people2Position.Position + new Vector3(-960 - (selrelia2.Width / 2) + 300, 0, 0)),
                new Utilities.Waypoint(6500, people2Position.Position + new Vector3(-1920 - selrelia2.Width*2, 0, 0))
            };
            pop.IsSystemComponent = true;
            pop.StartDelay = 22000;
            people2.AddComponent(pop);

            // Shown from 24000 to 28000, while the character is shaking and leaving.
            CommonEntityFactory.AddSubtitle(people2, "Selrelia: Now to search for that green guy!", 4, 24000, 28000);

            DeleteOnEvent pdel2 = new DeleteOnEvent(people2, 13);
            people2.AddComponent(pdel2);
            tmp.Add(people2);

            // Timer to start next scene.
            Entity timer = new Entity();
            // Raises event 13 29000 after event 4. This ends the cutscene through the screen
            // change in CreateLivingroomCompleteCutScene.
            EventTimerOnEvent timerTrigger = new EventTimerOnEvent(4, 29000, 13);
            timer.AddComponent(timerTrigger);
            DeleteOnEvent timerDeleter = new DeleteOnEvent(timer, 13);
            timer.AddComponent(timerDeleter);
            tmp.Add(timer);

            return tmp;
        }
    }
}
