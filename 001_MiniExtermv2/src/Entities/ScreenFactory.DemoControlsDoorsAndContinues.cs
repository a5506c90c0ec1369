/*
 * Builds entity lists and button callbacks for three flows: the demo controls screen, the level
 * select doors, and the continue steps after a level's results. CreateDemoControlScreen returns
 * its entities for the caller to add, while Door builds one door entity with its fall, return and
 * sound. DoorFunction, ResultsScreenContinueButton and CookieScreenContinue run as press callbacks
 * and work the same way: they post a TriggerEventMessage to GameController, then add a timer or
 * event entity to ScreenManager.currentScreen that swaps screens after a delay. Each callback
 * unpacks its parameter list by position and cast, so the list built where the button is created
 * must match that order exactly.
 */
using System;
using System.Collections.Generic;
using MiniExterm_v2.Components.Graphics;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Utilities;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Subsystems.Graphics;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Physics;

namespace MiniExterm_v2.Entities
{
    public static partial class ScreenFactory
    {
        #region Demo Control Screen
        internal static List<Entity> CreateDemoControlScreen()
        {
            List<Entity> entities = new List<Entity>();

            // The camera is reset before anything is placed, so the positions below are not
            // shifted by whatever camera state the previous screen left.
            GraphicsEngine.camera.Reset();

            //Background
            entities.Add(CommonEntityFactory.Background(Color.Black));

            //Cursor
            entities.Add(CommonEntityFactory.Cursor());

            Entity demoControls = new Entity();
            Texture2D img = ContentLoader.Load<Texture2D>("Screens/Controls/image1");
            // Every component of demoControls shares this one position, so moving it moves the
            // title, image and all labels together; the rectangles below are offsets from it.
            PositionInformationComponent pos = new PositionInformationComponent();
            // The anchor sits half the image height below 540; for a 600-pixel-tall image that
            // gives y = 840.
            pos.Position = new Vector3(960, 540 + img.Height / 2, 0);

            //Text controls title
            GxText titleText = new GxText(pos, GRAPHICS_LAYER.FRONT3, "Demo Controls", new Rectangle(0, -img.Height - 100, 400, 100),
                Color.White, false, false, true, true);
            // Alpha starts at 0 so the text is invisible until its GxLinearFadeIn raises it;
            // without this it would show at once and then fade.
            titleText.Alpha = 0;
            demoControls.AddComponent(titleText);
            // Each fader is tied to the one graphic it is given, so every visible element needs
            // its own fader; the variable is reused below only to hold the next one.
            GxLinearFadeIn fader = new GxLinearFadeIn(titleText, 500, 1000);
            demoControls.AddComponent(fader);

            //Image
            GxStaticImage imgGx = new GxStaticImage(pos, img, new Vector2(img.Width, img.Height), img.Bounds, GRAPHICS_LAYER.MAIN);
            imgGx.Alpha = 0;
            demoControls.AddComponent(imgGx);
            fader = new GxLinearFadeIn(imgGx, 500, 1000);
            demoControls.AddComponent(fader);

            //Text Movement
            GxText img1Text = new GxText(pos, GRAPHICS_LAYER.FRONT1, "Movement", new Rectangle(-120, -350, 200, 50),
                    Color.White, false, false, true, true);
            img1Text.Alpha = 0;
            demoControls.AddComponent(img1Text);
            // The labels use 500 as the second argument where the title and image use 1000, so
            // they do not fade in on the same timing.
            fader = new GxLinearFadeIn(img1Text, 500, 500);
            demoControls.AddComponent(fader);

            //Text Pause
            GxText img2Text = new GxText(pos, GRAPHICS_LAYER.FRONT1, "Pause", new Rectangle(-100, -150, 200, 50),
                    Color.White, false, false, true, true);
            img2Text.Alpha = 0;
            demoControls.AddComponent(img2Text);
            fader = new GxLinearFadeIn(img2Text, 500, 500);
            demoControls.AddComponent(fader);

            //Text Action
            GxText img3Text = new GxText(pos, GRAPHICS_LAYER.FRONT1, "Action", new Rectangle(-100, 20, 200, 50),
                    Color.White, false, false, true, true);
            img3Text.Alpha = 0;
            demoControls.AddComponent(img3Text);
            fader = new GxLinearFadeIn(img3Text, 500, 500);
            demoControls.AddComponent(fader);

            entities.Add(demoControls);

            //Continue Button
            Texture2D btnTexture = ContentLoader.Load<Texture2D>("Screens/Common/play_button");
            PositionInformationComponent btnPos = new PositionInformationComponent();
            // The button starts at x = 2726 and its path ends at an offset of -1765, which puts it
            // at x = 961, near the screen's horizontal anchor of 960.
            btnPos.Position = new Vector3(2726, 1007, 0);

            // The waypoint list sets the button's flight path as offsets from its start; pressing
            // it calls DemoControllsContinueFunction.
            Entity btnContinue = CommonEntityFactory.CreateFlyButton("Continue", btnPos, btnTexture,
                new InButtonPressFunction.OnPress(DemoControllsContinueFunction), null, false, 0, null, 0, null,
                new List<Waypoint>() { 
                        new Waypoint(0.0, btnPos.Position),
                        new Waypoint ( 750, btnPos.Position + new Vector3(-700, -400, 0)),
                        new Waypoint ( 950, btnPos.Position + new Vector3(-1800, 50, 0)),
                        new Waypoint ( 1150, btnPos.Position + new Vector3(-2000, 0, 0)),
                        new Waypoint ( 950, btnPos.Position + new Vector3(-1800, -50, 0)),
                        new Waypoint ( 1500, btnPos.Position + new Vector3(-1765, 0, 0)) },
                0, null, null);

            entities.Add(btnContinue);

            return entities;
        }
        #endregion

        #region LevelSelectScreen
        public static void DoorFunction(IList<object> param)
        {
            // The trigger goes out before the timer is added, so entities listening for
            // LevelSelectToLevelLoad, such as the doors' rising movement, start together with the
            // countdown.
            TriggerEventMessage trigger = new TriggerEventMessage(LevelSelectToLevelLoad);

            GameController.AddMessage(trigger);

            Entity doorTimer = new Entity();
            // param[0] and param[1] are cast to ZoneInfo and LevelInfo, matching the { zone, level
            // } list built in Door; any other order throws InvalidCastException when the door is
            // pressed.
            TimerChangeScreen timerChangeLvl = new TimerChangeScreen(new LevelLoadScreen((ZoneInfo)param[0], (LevelInfo)param[1]), 1500);
            doorTimer.AddComponent(timerChangeLvl);

            ScreenManager.currentScreen.AddEntity(doorTimer);
        }

        private static Entity Door(Vector3 position, ZoneInfo zone, LevelInfo level, int fallDelay)
        {
            // All door textures come from a folder named after the zone, so each zone needs its
            // own set of files with the names used below.
            string path = "Screens/LevelSelect/" + zone.Name + "/";

            Entity door = new Entity();

            PositionInformationComponent doorPos = new PositionInformationComponent();
            doorPos.Position = position;
            door.AddComponent(doorPos);

            // The door drops 719 units from its given position after fallDelay, which lets doors
            // passed different delays fall one after another.
            LinearMovementComponent fallingDoor = new LinearMovementComponent(door, doorPos, doorPos.Position, doorPos.Position + new Vector3(0, 719, 0), fallDelay, 750, false, false);
            fallingDoor.IsSystemComponent = true;
            door.AddComponent(fallingDoor);
            // Two event movements raise the door back from its lowered spot, one for going into a
            // level and one for returning to zone select, so the door rises on either exit.
            EventLinearMovement fallingDoorEvent = new EventLinearMovement(door, LevelSelectToLevelLoad, doorPos, doorPos.Position + new Vector3(0, 719, 0), doorPos.Position, 0, 500, false, false);
            fallingDoorEvent.IsSystemComponent = true;
            door.AddComponent(fallingDoorEvent);
            EventLinearMovement fallingDoorReturn = new EventLinearMovement(door, LevelSelectToZoneSelect, doorPos, doorPos.Position + new Vector3(0, 719, 0), doorPos.Position, 0, 500, false, false);
            fallingDoorReturn.IsSystemComponent = true;
            door.AddComponent(fallingDoorReturn);

            if (level.Status == LevelStatus.UNLOCKED)
            {
                Texture2D tex = null;

                if (level.Type == LevelType.REGULAR)
                    tex = ContentLoader.Load<Texture2D>(path + "level_unlocked");
                else
                    tex = ContentLoader.Load<Texture2D>(path + "boss_unlocked");

                AnAnimation2 animation = new AnAnimation2(doorPos, tex, true, GRAPHICS_LAYER.FRONT1);

                // The unlocked texture is split into 5 frames, so the hit box below uses tex.Width
                // / 5; a 500-wide texture gives a 100-wide button.
                animation.Frames = AnAnimation2.CreateFrames(5, 100, tex);

                door.AddComponent(animation);

                // Only unlocked doors get a button; locked doors get a static image and cannot be
                // pressed.
                InButtonPressFunction button = new InButtonPressFunction(doorPos, new Vector2(tex.Width / 5, tex.Height), Vector2.Zero,
                    new InButtonPressFunction.OnPress(DoorFunction), new List<object>() { zone, level }, "ButtonPressForward");

                door.AddComponent(button);
            }
            else
            {
                Texture2D tex = null;

                if (level.Type == LevelType.REGULAR)
                    tex = ContentLoader.Load<Texture2D>(path + "level_locked");
                else
                    tex = ContentLoader.Load<Texture2D>(path + "boss_locked");

                GxStaticImage doorImage = new GxStaticImage(doorPos, tex, new Vector2(tex.Width, tex.Height), tex.Bounds, GRAPHICS_LAYER.FRONT1);
                door.AddComponent(doorImage);
            }

            Texture2D infoBackTex = ContentLoader.Load<Texture2D>(path + "door_info_box");
            GxStaticImage doorInfoBack = new GxStaticImage(doorPos, infoBackTex, new Vector2(infoBackTex.Width, infoBackTex.Height), infoBackTex.Bounds, GRAPHICS_LAYER.FRONT1, false, new Vector2(0, -170));
            door.AddComponent(doorInfoBack);


            GxText doorInfoScore = new GxText(doorPos, GRAPHICS_LAYER.FRONT2, level.Score.ToString(), new Rectangle(0, -200, 176, 47), Color.Black,
                false, false, true, true);
            doorInfoScore.Font = GraphicsEngine.FontNumbers;
            door.AddComponent(doorInfoScore);

            Texture2D cookieCount = null;
            // Only cookie counts 1 to 3 load an image; 0 or any other value leaves cookieCount
            // null and no badge is drawn.
            if (level.Cookies == 1)
                cookieCount = ContentLoader.Load<Texture2D>(path + "1");
            else if (level.Cookies == 2)
                cookieCount = ContentLoader.Load<Texture2D>(path + "2");
            else if (level.Cookies == 3)
                cookieCount = ContentLoader.Load<Texture2D>(path + "3");

            if (cookieCount != null)
            {
                GxStaticImage doorInfoGcButton = new GxStaticImage(doorPos, cookieCount, new Vector2(cookieCount.Width, cookieCount.Height), cookieCount.Bounds, GRAPHICS_LAYER.FRONT2, false,
                    new Vector2(-1, -173));

                door.AddComponent(doorInfoGcButton);
            }

            // The sound delay of fallDelay + 750 adds the same 750 passed to the fall movement, so
            // it lines up with that movement's timing.
            AudioBackground sound = new AudioBackground(doorPos, AudioManager.GetCue("DoorFall"), fallDelay + 750);

            door.AddComponent(sound);

            return door;
        }
        #endregion

        private static void ResultsScreenContinueButton(IList<object> param)
        {
            TriggerEventMessage trigger = new TriggerEventMessage(ResultsScreenToCookieScreen);

            GameController.AddMessage(trigger);

            Entity transition = new Entity();
            // The six parameters are unpacked by position as int, ZoneInfo, LevelInfo, int, bool,
            // bool; the button that supplies them must build its list in this order.
            EventScreenChange screenEntity = new EventScreenChange(ResultsScreenToCookieScreen, new CookieToHeartScreen((int)param[0], (ZoneInfo)param[1], (LevelInfo)param[2], (int)param[3], (bool)param[4], (bool)param[5]), 2000);
            transition.AddComponent(screenEntity);

            ScreenManager.currentScreen.AddEntity(transition);
        }

        public static void CookieScreenContinue(IList<object> param)
        {
            // param[0] is the screen to switch to; param[1] is either null or a boxed Color.
            GameScreen screen = (GameScreen)param[0];

            TriggerEventMessage trigger = new TriggerEventMessage(CookieToHeartToLevelLoad);
            GameController.AddMessage(trigger);

            // A colour in param[1] fades to that colour, removes the particle emitters, asks
            // ScreenManager to clear its lists and entities, and sets ZoneSpecificBgCreated back
            // to false; with null the screen changes without these steps.
            if (param[1] != null)
            {
                ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColorOverlay(1000, 500, (Color)(param[1])));
                ParticleEmitterHandler.RemoveEmitters();
                ScreenManager.ClearAllListsAndEntities = true;
                ZoneSpecificBgCreated = false;
            }

            Entity timer = new Entity();
            // The timer and the screen change share the value 1, pairing them, and the change is
            // made with a delay of 2000.
            EventTimer tick = new EventTimer(0.0, 1, false);
            tick.IsSystemComponent = true;
            timer.AddComponent(tick);
            EventScreenChange screenEntity = new EventScreenChange(1, screen, 2000);
            timer.AddComponent(screenEntity);

            ScreenManager.currentScreen.AddEntity(timer);
        }
    }
}
