using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.Camera;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Animations;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Components.Particles;
using MiniExterm_v2.Components.Score;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.State;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Utilities;
using MiniExterm_v2.Environment;
using MiniExterm_v2.Subsystems.Capsule;
using MiniExterm_v2.Enums;

namespace MiniExterm_v2.Entities
{
    /// <summary>
    /// Static class of Factory creation methods for screen-specific entities and large entities
    /// </summary>
    public static class ScreenFactory
    {

        #region Constants

        //Trigger Events
        public const int MainMenuIn = 1;
        public const int MainMenuProfileSwitch = 2;
        public const int ProfileMainMenuSwitch = 3;
        public const int ProfileDoneDelete = 4;
        public const int ProfileStartDelete = 5;
        public const int ProfileToZoneSelect = 6;
        public const int ZoneSelectToMainMenu = 7;
        public const int ZoneSelectToLevelSelect = 8;
        public const int LevelSelectToZoneSelect = 9;
        public const int LevelSelectToLevelLoad = 10;
        public const int LevelLoadToPlay = 11;
        public const int CookieToHeartToLevelLoad = 12;
        public const int CookieToHeartToLevelSelect = 13;
        public const int MainMenuToIntroCutscene = 14;

        public const int ResultsScreenToCookieScreen = 15;
        #endregion

        #region Member Values

        //Whether the screen background has been added to the list for construction.
        public static bool SkyBgCreated = false;
        private static bool ZoneSpecificBgCreated = false;
        #endregion


        #region Common Event Handlers

        //Updates the background accordingly and loads the next screen
        private static void MainMenuPlayFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(MainMenuProfileSwitch);
            GameController.AddMessage(trigger);

            //Remove the leaves!
            ParticleEmitterHandler.RemoveEmitters();

            //Create the timer and new screen
            Entity e = new Entity();
            TimerChangeScreen tChange = new TimerChangeScreen(new ProfileSelectScreen(), 1500);
            e.AddComponent(tChange);
            ScreenManager.currentScreen.AddEntity(e);
        }

        //Closes the current game
        private static void ExitGame(IList<object> param)
        {
            MiniExtermV2.Self.Exit();
        }

        //Initializes the quit game
        private static void QuitGameFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(MainMenuProfileSwitch);
            GameController.AddMessage(trigger);

            //Remove the leaves!
            ParticleEmitterHandler.RemoveEmitters();

            Entity e = new Entity();
            TimerFunction tFunc = new TimerFunction(1000, ExitGame);
            e.AddComponent(tFunc);
            ScreenManager.currentScreen.AddEntity(e);
        }

        #region Profile Select

        //Not yet implemented
        private static void OptionsButtonFunction(IList<object> param) { }

        //Not yet implemented
        private static void LeaderboardButtonFunction(IList<object> param) { }

        #endregion



        //Function that switches to the Level Select screen.
        private static void StageBoxZoneSelectFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ZoneSelectToLevelSelect);
            GameController.AddMessage(trigger);

            //Remove the leaves!
            ParticleEmitterHandler.RemoveEmitters();

            //Create the timer and new screen
            Entity e = new Entity();

            ZoneInfo newInfo = (ZoneInfo)param[0];
            TimerChangeScreen tChange = new TimerChangeScreen(new LevelSelectScreen(newInfo, Color.White), 2000);
            e.AddComponent(tChange);
            ScreenManager.currentScreen.AddEntity(e);


            //Remove the leaves!
            ParticleEmitterHandler.RemoveEmitters();
            ScreenManager.ClearAllListsAndEntities = true;

            SkyBgCreated = false;

            //Create the overlay and begin it's transition
            ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColorOverlay(1000, 500, Color.White));
        }


        private static void MainMenuToIntroFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ScreenFactory.MainMenuToIntroCutscene);
            GameController.AddMessage(trigger);

            //Remove the leaves!
            ParticleEmitterHandler.RemoveEmitters();

            //Create the timer and new screen
            Entity e = new Entity();

            TimerChangeScreen tChange = new TimerChangeScreen(new CutScene(CUTSCENE.INTRODUCTION), 2000);
            e.AddComponent(tChange);
            ScreenManager.currentScreen.AddEntity(e);
            ScreenManager.ClearAllListsAndEntities = true;
            SkyBgCreated = false;

            //Create the overlay and begin it's transition
            ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColorOverlay(1000, 500, Color.Black));
        }


        //Resets the screen that was destroyed and rebuilds it
        private static void LevelSelectBackFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(LevelSelectToZoneSelect);
            GameController.AddMessage(trigger);

            //Remove the leaves!
            ParticleEmitterHandler.RemoveEmitters();

            //Create the timer and new screen
            Entity e = new Entity();

            TimerChangeScreen tChange = new TimerChangeScreen(new ZoneSelectScreen(Color.White), 2000);
            e.AddComponent(tChange);
            ScreenManager.currentScreen.AddEntity(e);
            ScreenManager.ClearAllListsAndEntities = true;

            //Create the overlay and begin it's transition
            ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColorOverlay(1000, 500, Color.White));
            ZoneSpecificBgCreated = false;
        }

        //Resets the screen that was destroyed and rebuilds it
        private static void ProfileSelectBackFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ProfileMainMenuSwitch);
            GameController.AddMessage(trigger);

            TriggerEventMessage trigger2 = new TriggerEventMessage(ProfileDoneDelete);
            GameController.AddMessage(trigger2);

            //Create the timer and new screen
            Entity e = new Entity();

            TimerChangeScreen tChange = new TimerChangeScreen(new MainMenuScreen(), 1500);
            e.AddComponent(tChange);
            ScreenManager.currentScreen.AddEntity(e);

            InputEngine.AlternateCursorInput = false;
        }

        //Resets the screen that was destroyed and rebuilds it
        private static void ZoneSelectBackFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ZoneSelectToMainMenu);
            GameController.AddMessage(trigger);

            //Create the timer and new screen
            Entity e = new Entity();
            TimerChangeScreen tChange = new TimerChangeScreen(new MainMenuScreen(), 1500);
            e.AddComponent(tChange);
            ScreenManager.currentScreen.AddEntity(e);

            InputEngine.AlternateCursorInput = false;
        }

        //Resets the screen that was destroyed and rebuilds it
        private static void ProfileSelectBackFunction2(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ProfileDoneDelete);
            GameController.AddMessage(trigger);

            InputEngine.AlternateCursorInput = false;
            
        }
        //Resets the screen that was destroyed and rebuilds it
        private static void ProfileCancelDelete(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ProfileDoneDelete);
            GameController.AddMessage(trigger);

            InputEngine.AlternateCursorInput = false;

        }

        private static void ProfileSelectDeleteFunction(IList<object> param)
        {
            InputEngine.AlternateCursorInput = true;

            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ProfileStartDelete);
            GameController.AddMessage(trigger);


            //New Confirmation Prompt creation
            Entity delConfirm = new Entity();
            PositionInformationComponent delConfirmPosition = new PositionInformationComponent();
            delConfirmPosition.Position = new Vector3(CommonEntityFactory.HalfShittyResWidth, CommonEntityFactory.ShittyResHeight, 0f);
            delConfirm.AddComponent(delConfirmPosition);

            //Create the background image.
            Texture2D backgroundTexture = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Color[] colors = { new Color(0f, 0f, 0f, 0.5f) };
            backgroundTexture.SetData(colors);
            GxStaticImage background = new GxStaticImage(delConfirmPosition, backgroundTexture, new Vector2(CommonEntityFactory.ShittyResWidth, CommonEntityFactory.ShittyResHeight), backgroundTexture.Bounds, GRAPHICS_LAYER.FRONT3, true); 
            background.Alpha = 0f;
            delConfirm.AddComponent(background);

            //Fade that background rectangle in
            GxLinearFadeIn bgFadeIn = new GxLinearFadeIn(background, 0, 250);
            delConfirm.AddComponent(bgFadeIn);

            //Delete confirmation component
            DeleteOnEvent didConfirmDel = new DeleteOnEvent(delConfirm, ProfileDoneDelete);
            delConfirm.AddComponent(didConfirmDel);

            InRawFunction cancelProfileDelete = new InRawFunction(InputEngine.Action.Back, ProfileCancelDelete);
            delConfirm.AddComponent(cancelProfileDelete);


            ScreenManager.currentScreen.AddEntity(delConfirm);

        }

        #region Demo Specific Screens
        //The copyright screen
        private static void CopyrightScreenContinue(IList<object> param)
        {
            ScreenManager.nextScreen = new LogoScreen();
        }

        internal static List<Entity> CreateCopyrightScreen()
        {

            List<Entity> newElements = new List<Entity>();

            GraphicsEngine.camera.Reset();

            //Establish background color
            newElements.Add(CommonEntityFactory.Background(Color.Black));

            //Create the cursor
            newElements.Add(CommonEntityFactory.Cursor());

            //Copyright Text
            Entity copyright = new Entity();
            PositionInformationComponent copyrightPosition = new PositionInformationComponent();
            copyrightPosition.Position = new Vector3(CommonEntityFactory.HalfShittyResWidth, CommonEntityFactory.ShittyResHeight, 0);

            copyright.AddComponent(copyrightPosition);
            GxText copyRightMessage = new GxText(copyrightPosition, GRAPHICS_LAYER.MAIN, "The following software is a demo release build of The Miniature Misadventures of Alex G; and contains data and features that are still under development.  Discretion is advised. ", new Rectangle((int)0, -600, (int)1500, (int)300), Color.White, false, true, false, true);
            copyright.AddComponent(copyRightMessage);

            GxText copyRightMessage2 = new GxText(copyrightPosition, GRAPHICS_LAYER.MAIN, "All assets are property of DorriRio Games.", new Rectangle((int)0, -200, (int)1500, (int)300), Color.White, false, true, false, true);
            copyright.AddComponent(copyRightMessage2);

            newElements.Add(copyright);

            Texture2D tex = ContentLoader.Load<Texture2D>("Screens/Common/play_button");


            PositionInformationComponent backPosition = new PositionInformationComponent();
            //Setup the button string

            backPosition.Position = new Vector3(2726, 1007, 0);

            newElements.Add(CommonEntityFactory.CreateFlyButton
            (
                "Continue",
                backPosition,
                tex,
                CopyrightScreenContinue,
                null,
                false,
                0,
                null,
                0,
                null,
                new List<Waypoint>()
                    {
                        new Waypoint(0, backPosition.Position),
                        new Waypoint(750, backPosition.Position + new Vector3(-700, -400, 0)),
                        new Waypoint(950, backPosition.Position + new Vector3(-1800, 50, 0)),
                        new Waypoint(1150, backPosition.Position + new Vector3(-2000f, 0, 0)),
                        new Waypoint(950, backPosition.Position + new Vector3(-1800, -50, 0)),
                        new Waypoint(1500, backPosition.Position + new Vector3(-1765f, 0, 0))
                    },
                0,
                null,
                null
            ));

            return newElements;
        }


        private static void DemoEndScreenButton(IList<object> param)
        {
            ScreenManager.ClearAllListsAndEntities = true;
            ScreenManager.nextScreen = (ResultsScreen)param[0];
        }
        internal static List<Entity> CreateDemoEndScreen(ResultsScreen resultsScreen)
        {
            List<Entity> newElements = new List<Entity>();

            newElements.Add(CommonEntityFactory.Background(Color.Black));

            //Create the cursor
            newElements.Add(CommonEntityFactory.Cursor());

            GraphicsEngine.camera.Reset();

            //Logo Position/Image
            Entity background = new Entity();
            Texture2D logoImage = ContentLoader.Load<Texture2D>("Screens/MainMenuScreen/title_logo");
            PositionInformationComponent logoPosition = new PositionInformationComponent();
            logoPosition.Position = new Vector3(CommonEntityFactory.HalfShittyResWidth, -150, 0);
            background.AddComponent(logoPosition);
            GxStaticImage titleLogo = new GxStaticImage(logoPosition, logoImage, new Vector2(logoImage.Width, logoImage.Height), logoImage.Bounds, GRAPHICS_LAYER.FRONT1);
            background.AddComponent(titleLogo);
            //Create a BSpline Component
            BSplineWaypointMovement logoMovement = new BSplineWaypointMovement(logoPosition)
            {
                IsSystemComponent = true,
                Loop = false,
                Points = new List<Waypoint>()
                        {
                            new Waypoint(0, logoPosition.Position),
                            new Waypoint(1500, new Vector3(logoPosition.Position.X, 690, 0f)),
                            new Waypoint(1550, new Vector3(logoPosition.Position.X, 540, 0f)),
                            new Waypoint(1600, new Vector3(logoPosition.Position.X, 590, 0f)),
                        },
                StartDelay = 1000
            };
            logoMovement.Start();
            background.AddComponent(logoMovement);
            //Add the audio to it.
            AudioBackgroundOnEvent logoSound = new AudioBackgroundOnEvent(1, logoPosition, AudioManager.GetCue("MainTitleDropIn"), 2100);
            background.AddComponent(logoSound);

            newElements.Add(background);

            //Copyright Text
            Entity copyright = new Entity();
            PositionInformationComponent copyrightPosition = new PositionInformationComponent();
            copyrightPosition.Position = new Vector3(CommonEntityFactory.HalfShittyResWidth, CommonEntityFactory.ShittyResHeight, 0);

            copyright.AddComponent(copyrightPosition);
            GxText copyRightMessage = new GxText(copyrightPosition, GRAPHICS_LAYER.MAIN, "The development team sincerely thanks you for playing! \n \n For more info, visit our website at: \n http://www.dorririogames.example, \n or contact us at: \n info@dorririogames.example", new Rectangle(0, -385, (int)900, (int)100), Color.White, false, true, true, true);
            copyRightMessage.Alpha = 0f;
            copyRightMessage.Font = GraphicsEngine.FontDefaultSmaller;
            copyright.AddComponent(copyRightMessage);
            GxLinearFadeIn fadeIn = new GxLinearFadeIn(copyRightMessage, 2500, 1000);
            copyright.AddComponent(fadeIn);


            newElements.Add(copyright);

            Texture2D tex = ContentLoader.Load<Texture2D>("Screens/Common/play_button");
            PositionInformationComponent backPosition = new PositionInformationComponent();
            //Setup the button string

            backPosition.Position = new Vector3(2726, 1007, 0);

            newElements.Add(CommonEntityFactory.CreateFlyButton
            (
                "Continue",
                backPosition,
                tex,
                DemoEndScreenButton,
                new List<object>()
                    {
                        resultsScreen
                    },
                false,
                0,
                null,
                5000,
                null,
                new List<Waypoint>()
                    {
                        new Waypoint(0, backPosition.Position),
                        new Waypoint(750, backPosition.Position + new Vector3(-700, -400, 0)),
                        new Waypoint(950, backPosition.Position + new Vector3(-1800, 50, 0)),
                        new Waypoint(1150, backPosition.Position + new Vector3(-2000f, 0, 0)),
                        new Waypoint(950, backPosition.Position + new Vector3(-1800, -50, 0)),
                        new Waypoint(1500, backPosition.Position + new Vector3(-1715f, 0, 0))
                    },
                0,
                null,
                null
            ));



            return newElements;
        }
        #endregion


        //The logo screen
        public static List<Entity> CreateLogoScreen()
        {

            List<Entity> newElements = new List<Entity>();

            GraphicsEngine.camera.Reset();

            //Logo Position/Image
            Entity background = new Entity();
            PositionInformationComponent logoPosition = new PositionInformationComponent();
            logoPosition.Position = new Vector3(CommonEntityFactory.HalfShittyResWidth, CommonEntityFactory.ShittyResHeight, 0);
            Texture2D logoImage = ContentLoader.Load<Texture2D>("Screens/IntroScreen/company_logo_screen_v2");

            GxStaticImage titleLogo = new GxStaticImage(logoPosition, logoImage, new Vector2(CommonEntityFactory.ShittyResWidth, CommonEntityFactory.ShittyResHeight), logoImage.Bounds, GRAPHICS_LAYER.BACK2);
            TimerChangeScreen tChange = new TimerChangeScreen(new CutScene(CUTSCENE.INTRODUCTION), 500);
            background.AddComponent(tChange);
            background.AddComponent(logoPosition);
            background.AddComponent(titleLogo);

            newElements.Add(background);


            Entity logoFadeOut = new Entity();
            PositionInformationComponent fadeOutLogoPosition = new PositionInformationComponent();
            fadeOutLogoPosition.Position = new Vector3(CommonEntityFactory.HalfShittyResWidth, CommonEntityFactory.ShittyResHeight, 0);
            Texture2D fadeoutImage = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Color[] colors = { new Color(0f, 0f, 0f, 1f) };
            fadeoutImage.SetData(colors);
            GxStaticImage fadeOutLogo = new GxStaticImage(fadeOutLogoPosition, fadeoutImage, new Vector2(CommonEntityFactory.ShittyResWidth, CommonEntityFactory.ShittyResHeight), fadeoutImage.Bounds, GRAPHICS_LAYER.MAIN, true); 
            fadeOutLogo.Alpha = 0f;
            GxLinearFadeIn bgFadeIn = new GxLinearFadeIn(fadeOutLogo, 4000, 1000);
            logoFadeOut.AddComponent(bgFadeIn);
            logoFadeOut.AddComponent(fadeOutLogoPosition);
            logoFadeOut.AddComponent(fadeOutLogo);

            newElements.Add(logoFadeOut);

            return newElements;
        }

        //Method used with level transition.  Avoids code duplication
        private static List<Entity> CreateSkyBg()
        {
            List<Entity> skyBG = new List<Entity>();

            Entity bg = new Entity();
            Texture2D bgtexture = ContentLoader.Load<Texture2D>("Screens/MainMenuScreen/sky_bg");
            PositionInformationComponent bgPosition = new PositionInformationComponent();
            bgPosition.Position = new Vector3(CommonEntityFactory.HalfShittyResWidth, CommonEntityFactory.ShittyResHeight, 0);
            bg.AddComponent(bgPosition);

            AnWrapHorizontal wrapComponent = new AnWrapHorizontal(bgPosition, bgtexture, new Vector2(1925, 1080), GRAPHICS_LAYER.BACK3, default(Vector2), 20000);

            bg.AddComponent(wrapComponent);
            skyBG.Add(bg);


            skyBG.AddRange(ParticleEmitterFactory.MenuScreenLeaves());

            SkyBgCreated = true;

            return skyBG;
        }

        #endregion
    }
}
