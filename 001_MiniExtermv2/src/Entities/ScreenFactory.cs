using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.State;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.GameController.Messages;
using MiniExterm_v2.Constants;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Utilities;
using Microsoft.Xna.Framework.Input;

namespace MiniExterm_v2.Entities
{
    /// <summary>
    /// Static class of Factory creation methods for screen-specific entities and large entities
    /// </summary>
    public static partial class ScreenFactory
    {

        #region Constants

        //Trigger Events
        public const int MainMenuIn = 1;
        /// <summary>
        /// Trigger ids are matched by value. A TriggerEventMessage carrying one of these reaches
        /// every DeleteOnEvent, fly-in list and fly-out list built with the same number, so two
        /// constants sharing a value would set off each other's reactions.
        /// </summary>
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

        /// <summary>
        /// Stands apart from the menu chain of 1 to 14, but its value must still differ from all of
        /// them for the matching above to hold.
        /// </summary>
        public const int ResultsScreenToCookieScreen = 15;
        #endregion

        #region Member Values

        //Whether the screen background has been added to the list for construction.
        public static bool SkyBgCreated = false;
        /// <summary>
        /// True once CreateZoneBackground has put a zone backdrop in the persistent list. Level
        /// select and the cookie screen read it so that one backdrop serves a whole visit to a
        /// zone, and LevelSelectBackFunction clears it so the next zone gets its own.
        /// </summary>
        private static bool ZoneSpecificBgCreated = false;
        #endregion


        #region Common Event Handlers

        //Updates the background accordingly and loads the next screen
        private static void MainMenuPlayFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(MainMenuProfileSwitch);
            // Queued first so that the main menu buttons, whose fly-out lists hold
            // MainMenuProfileSwitch, start leaving while the timer below counts down.
            GameController.AddMessage(trigger);

            //Remove the leaves!
            ParticleEmitterHandler.RemoveEmitters();

            //Create the timer and new screen
            Entity e = new Entity();
            // The profile screen is built now but shown only after 1500 ms, which is longer than
            // the 1000 ms fly-out path MenuButton gives each button.
            TimerChangeScreen tChange = new TimerChangeScreen(new ProfileSelectScreen(), 1500);
            e.AddComponent(tChange);
            // The timer entity joins the current screen, so it runs alongside the buttons it is
            // waiting on.
            ScreenManager.currentScreen.AddEntity(e);
        }

        //Closes the current game
        private static void ExitGame(IList<object> param)
        {
            // Reached through the TimerFunction in QuitGameFunction, so the exit waits for the
            // menu to animate away.
            MiniExtermV2.Self.Exit();
        }

        //Initializes the quit game
        private static void QuitGameFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(MainMenuProfileSwitch);
            // Reuses the Play trigger because the main menu buttons list it among their fly-out
            // ids. No separate quit id exists.
            GameController.AddMessage(trigger);

            //Remove the leaves!
            ParticleEmitterHandler.RemoveEmitters();

            Entity e = new Entity();
            // After 1000 ms, the length of the fly-out path, ExitGame runs with a null param list,
            // which it never reads.
            TimerFunction tFunc = new TimerFunction(1000, ExitGame, null);
            e.AddComponent(tFunc);
            ScreenManager.currentScreen.AddEntity(e);
        }

        #region Profile Select

        //Opens the settings
        private static void OptionsButtonFunction(IList<object> param)
        {
            // Sets the next screen directly, with no trigger or timer, so no fly-out is started on
            // the main menu buttons first.
            ScreenManager.nextScreen = new SettingsScreen();
        }

        //Not yet implemented
        private static void LeaderboardButtonFunction(IList<object> param) { }

        #endregion



        //Function that switches to the Level Select screen.
        private static void StageBoxZoneSelectFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ZoneSelectToLevelSelect);
            // Sends the zone screen's Back button off screen, since its fly-out list holds
            // ZoneSelectToLevelSelect.
            GameController.AddMessage(trigger);

            //Remove the leaves!
            ParticleEmitterHandler.RemoveEmitters();

            //Create the timer and new screen
            Entity e = new Entity();

            // The ZoneInfo comes from the one-item param list StageBox builds for each unlocked
            // zone. Any other type at index 0 would throw an InvalidCastException here.
            ZoneInfo newInfo = (ZoneInfo)param[0];
            // White is the colour the level select will fade from, matching the white overlay
            // added at the end of this method. The 2000 ms wait leaves room for that overlay.
            TimerChangeScreen tChange = new TimerChangeScreen(new LevelSelectScreen(newInfo, Color.White), 2000);
            e.AddComponent(tChange);
            ScreenManager.currentScreen.AddEntity(e);


            //Remove the leaves!
            ParticleEmitterHandler.RemoveEmitters();
            // Asks ScreenManager to clear its lists on the next change. SkyBgCreated is reset
            // alongside it so that a later menu screen rebuilds the sky instead of assuming it is
            // still there.
            ScreenManager.ClearAllListsAndEntities = true;

            SkyBgCreated = false;

            //Create the overlay and begin it's transition
            ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColorOverlay(1000, 500, Color.White));
        }


        /// <summary>
        /// Same transition pattern as Play, but this trigger also deletes the title logo, which has
        /// a DeleteOnEvent for MainMenuToIntroCutscene, and the overlay fades to black instead of
        /// white.
        /// </summary>
        private static void MainMenuToIntroFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ScreenFactory.MainMenuToIntroCutscene);
            GameController.AddMessage(trigger);

            //Remove the leaves!
            ParticleEmitterHandler.RemoveEmitters();

            //Create the timer and new screen
            Entity e = new Entity();

            // The cutscene appears 2000 ms later, leaving time for the black overlay added below.
            TimerChangeScreen tChange = new TimerChangeScreen(new CutScene(CUTSCENE.INTRODUCTION), 2000);
            e.AddComponent(tChange);
            ScreenManager.currentScreen.AddEntity(e);
            ScreenManager.ClearAllListsAndEntities = true;
            // The lists are cleared on this change too, so the flag is reset to make the next menu
            // screen add the sky again.
            SkyBgCreated = false;

            //Create the overlay and begin it's transition
            ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColorOverlay(1000, 500, Color.Black));
        }


        //Resets the screen that was destroyed and rebuilds it
        private static void LevelSelectBackFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(LevelSelectToZoneSelect);
            // Flies out the level select's Back button, whose fly-out list holds
            // LevelSelectToZoneSelect.
            GameController.AddMessage(trigger);

            //Remove the leaves!
            ParticleEmitterHandler.RemoveEmitters();

            //Create the timer and new screen
            Entity e = new Entity();

            // White makes the zone select open with a fade from white, continuing the white
            // overlay added below.
            TimerChangeScreen tChange = new TimerChangeScreen(new ZoneSelectScreen(Color.White), 2000);
            e.AddComponent(tChange);
            ScreenManager.currentScreen.AddEntity(e);
            ScreenManager.ClearAllListsAndEntities = true;

            //Create the overlay and begin it's transition
            ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColorOverlay(1000, 500, Color.White));
            // Cleared here so the next zone's level select calls CreateZoneBackground instead of
            // skipping it.
            ZoneSpecificBgCreated = false;
        }

        //Resets the screen that was destroyed and rebuilds it
        private static void ProfileSelectBackFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ProfileMainMenuSwitch);
            // ProfileMainMenuSwitch flies out the Back and Delete buttons of the profile screen.
            GameController.AddMessage(trigger);

            // ProfileDoneDelete is sent as well in case delete mode is open. It deletes the
            // dimming overlay and flies the Cancel button away.
            TriggerEventMessage trigger2 = new TriggerEventMessage(ProfileDoneDelete);
            GameController.AddMessage(trigger2);

            //Create the timer and new screen
            Entity e = new Entity();

            // The main menu is rebuilt from scratch after 1500 ms. The sky stays, since
            // SkyBgCreated is not reset on this path.
            TimerChangeScreen tChange = new TimerChangeScreen(new MainMenuScreen(), 1500);
            e.AddComponent(tChange);
            ScreenManager.currentScreen.AddEntity(e);

            // Restores normal cursor input, which ProfileSelectDeleteFunction switches on.
            InputEngine.AlternateCursorInput = false;
        }

        //Resets the screen that was destroyed and rebuilds it
        private static void ZoneSelectBackFunction(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ZoneSelectToMainMenu);
            // Flies out the zone Back button and deletes every stage box, all of which listen for
            // ZoneSelectToMainMenu.
            GameController.AddMessage(trigger);

            //Create the timer and new screen
            Entity e = new Entity();
            TimerChangeScreen tChange = new TimerChangeScreen(new MainMenuScreen(), 1500);
            e.AddComponent(tChange);
            ScreenManager.currentScreen.AddEntity(e);

            // Reset here as well, so the main menu opens with normal cursor input.
            InputEngine.AlternateCursorInput = false;
        }

        //Resets the screen that was destroyed and rebuilds it
        private static void ProfileSelectBackFunction2(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ProfileDoneDelete);
            // Handler of the Cancel button: it ends delete mode without leaving the screen, so
            // only ProfileDoneDelete is sent.
            GameController.AddMessage(trigger);

            InputEngine.AlternateCursorInput = false;
            
        }
        //Resets the screen that was destroyed and rebuilds it
        private static void ProfileCancelDelete(IList<object> param)
        {
            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ProfileDoneDelete);
            // Same effect as the Cancel button, but reached through the MENU_CANCEL action bound
            // on the delete overlay.
            GameController.AddMessage(trigger);

            InputEngine.AlternateCursorInput = false;

        }

        /// <summary>
        /// Enters delete mode in this order: the alternate cursor is switched on,
        /// ProfileStartDelete brings in the Cancel button (whose fly-in list holds it), and a
        /// dimming overlay is built that lasts until ProfileDoneDelete.
        /// </summary>
        private static void ProfileSelectDeleteFunction(IList<object> param)
        {
            InputEngine.AlternateCursorInput = true;

            //Create our Trigger and push it to the queue
            TriggerEventMessage trigger = new TriggerEventMessage(ProfileStartDelete);
            GameController.AddMessage(trigger);


            //New Confirmation Prompt creation
            Entity delConfirm = new Entity();
            PositionInformationComponent delConfirmPosition = new PositionInformationComponent();
            // The same anchor the other full-screen images here use, with the image stretched over
            // the whole virtual area below.
            delConfirmPosition.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, GraphicsEngine.VIRTUAL_HEIGHT, 0f);
            delConfirm.AddComponent(delConfirmPosition);

            //Create the background image.
            Texture2D backgroundTexture = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            // One pixel of black at half alpha, stretched to the virtual screen size, dims
            // everything drawn beneath FRONT3.
            Color[] colors = { new Color(0f, 0f, 0f, 0.5f) };
            backgroundTexture.SetData(colors);
            GxStaticImage background = new GxStaticImage(delConfirmPosition, backgroundTexture, new Vector2(GraphicsEngine.VIRTUAL_WIDTH, GraphicsEngine.VIRTUAL_HEIGHT), backgroundTexture.Bounds, GRAPHICS_LAYER.FRONT3, true); 
            // Starts invisible so the fade-in decides when it appears.
            background.Alpha = 0f;
            delConfirm.AddComponent(background);

            //Fade that background rectangle in
            GxLinearFadeIn bgFadeIn = new GxLinearFadeIn(background, 0, 250);
            // No delay, then 250 ms to full opacity.
            delConfirm.AddComponent(bgFadeIn);

            //Delete confirmation component
            DeleteOnEvent didConfirmDel = new DeleteOnEvent(delConfirm, ProfileDoneDelete);
            // The overlay removes itself when delete mode ends, whichever handler sends
            // ProfileDoneDelete.
            delConfirm.AddComponent(didConfirmDel);

            // While the overlay exists, the cancel action ends delete mode through
            // ProfileCancelDelete.
            InRawFunction cancelProfileDelete = new InRawFunction(InputEngine.Action.MENU_CANCEL, ProfileCancelDelete, null);
            delConfirm.AddComponent(cancelProfileDelete);


            ScreenManager.currentScreen.AddEntity(delConfirm);

        }

        #region Demo Specific Screens
        //The copyright screen
        private static void CopyrightScreenContinue(IList<object> param)
        {
            ScreenManager.nextScreen = new LogoScreen();
        }

        /// <summary>
        /// Black background, cursor, two lines of notice text and a Continue button that flies in
        /// at once and moves on to the logo screen.
        /// </summary>
        internal static List<Entity> CreateCopyrightScreen()
        {

            List<Entity> newElements = new List<Entity>();

            // Each Create method resets the camera before placing its entities.
            GraphicsEngine.camera.Reset();

            //Establish background color
            newElements.Add(CommonEntityFactory.Background(Color.Black));

            //Create the cursor
            newElements.Add(CommonEntityFactory.Cursor());

            //Copyright Text
            Entity copyright = new Entity();
            PositionInformationComponent copyrightPosition = new PositionInformationComponent();
            copyrightPosition.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, GraphicsEngine.VIRTUAL_HEIGHT, 0);

            copyright.AddComponent(copyrightPosition);
            // Both texts share one position, and their rectangle Y values of -600 and -200 place
            // them 400 units apart.
            GxText copyRightMessage = new GxText(copyrightPosition, GRAPHICS_LAYER.MAIN, "The following software is a demo release build of The Miniature Misadventures of Alex G; and contains data and features that are still under development.  Discretion is advised. ", new Rectangle(0, -600, 1500, 300), Color.White, false, true, false, true);
            copyright.AddComponent(copyRightMessage);

            GxText copyRightMessage2 = new GxText(copyrightPosition, GRAPHICS_LAYER.MAIN, "All assets are property of DorriRio Games.", new Rectangle(0, -200, 1500, 300), Color.White, false, true, false, true);
            copyright.AddComponent(copyRightMessage2);

            newElements.Add(copyright);

            Texture2D tex = ContentLoader.Load<Texture2D>("Screens/Common/play_button");


            PositionInformationComponent backPosition = new PositionInformationComponent();
            //Setup the button string

            backPosition.Position = new Vector3(2726, 1007, 0);

            // A fly-in delay of 0 and no fly-in ids, so the button enters at once. No fly-out ids
            // or path are given.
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


        /// <summary>
        /// param[0] is the ResultsScreen passed into CreateDemoEndScreen. The lists are marked for
        /// clearing before that screen becomes the next one.
        /// </summary>
        private static void DemoEndScreenButton(IList<object> param)
        {
            ScreenManager.ClearAllListsAndEntities = true;
            ScreenManager.nextScreen = (ResultsScreen)param[0];
        }
        //The title logo dropping in with its sound, on the main menu and the demo's end
        private static Entity TitleLogo()
        {
            //Logo Position/Image
            Entity background = new Entity();
            // Starts at Y -150 and drops into place once its start delay runs out.
            Texture2D logoImage = ContentLoader.Load<Texture2D>("Screens/MainMenuScreen/title_logo");
            PositionInformationComponent logoPosition = new PositionInformationComponent();
            logoPosition.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, -150, 0);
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
            // After the 1000 ms StartDelay, the logo falls to Y 690 by 1500 ms, bounces up to 540
            // at 1550 ms and settles at 590 at 1600 ms. Loop false keeps it there.
            logoMovement.Start();
            background.AddComponent(logoMovement);
            //Add the audio to it.
            AudioBackgroundOnEvent logoSound = new AudioBackgroundOnEvent(MainMenuIn, logoPosition, AudioManager.GetCue("MainTitleDropIn"), 2100);
            background.AddComponent(logoSound);
            //The logo's sound waits for the trigger the main menu sends
            EventTimer logoIn = new EventTimer(0, MainMenuIn, false);
            // This one timer serves both the sound above and the main menu buttons, which list
            // MainMenuIn as their fly-in id.
            background.AddComponent(logoIn);

            return background;
        }

        /// <summary>
        /// Shows the title logo, a thank-you text and a Continue button that carries resultsScreen
        /// through to DemoEndScreenButton.
        /// </summary>
        internal static List<Entity> CreateDemoEndScreen(ResultsScreen resultsScreen)
        {
            List<Entity> newElements = new List<Entity>();

            newElements.Add(CommonEntityFactory.Background(Color.Black));

            //Create the cursor
            newElements.Add(CommonEntityFactory.Cursor());

            GraphicsEngine.camera.Reset();

            // Reuses TitleLogo, so this screen raises MainMenuIn too. Within this method only the
            // logo's own sound listens for it.
            Entity background = TitleLogo();

            newElements.Add(background);

            //Copyright Text
            Entity copyright = new Entity();
            PositionInformationComponent copyrightPosition = new PositionInformationComponent();
            copyrightPosition.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, GraphicsEngine.VIRTUAL_HEIGHT, 0);

            copyright.AddComponent(copyrightPosition);
            GxText copyRightMessage = new GxText(copyrightPosition, GRAPHICS_LAYER.MAIN, "The development team sincerely thanks you for playing! \n \n For more info, visit our website at: \n http://www.dorririogames.example, \n or contact us at: \n info@dorririogames.example", new Rectangle(0, -385, 900, 100), Color.White, false, true, true, true);
            // Hidden at first. The fade below starts 2500 ms in and takes 1000 ms, so the text is
            // fully shown at 3500 ms.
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

            // Full-screen logo image, a black cover that fades in over it, and a timer on to the
            // intro cutscene.
            List<Entity> newElements = new List<Entity>();

            GraphicsEngine.camera.Reset();

            //Logo Position/Image
            Entity background = new Entity();
            PositionInformationComponent logoPosition = new PositionInformationComponent();
            logoPosition.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, GraphicsEngine.VIRTUAL_HEIGHT, 0);
            Texture2D logoImage = ContentLoader.Load<Texture2D>("Screens/IntroScreen/company_logo_screen_v2");

            GxStaticImage titleLogo = new GxStaticImage(logoPosition, logoImage, new Vector2(GraphicsEngine.VIRTUAL_WIDTH, GraphicsEngine.VIRTUAL_HEIGHT), logoImage.Bounds, GRAPHICS_LAYER.BACK2);
            // The screen changes at 5000 ms, exactly when the black cover below finishes: a 4000
            // ms delay plus a 1000 ms fade.
            TimerChangeScreen tChange = new TimerChangeScreen(new CutScene(CUTSCENE.INTRODUCTION), 5000);
            background.AddComponent(tChange);
            background.AddComponent(logoPosition);
            background.AddComponent(titleLogo);

            newElements.Add(background);


            Entity logoFadeOut = new Entity();
            PositionInformationComponent fadeOutLogoPosition = new PositionInformationComponent();
            fadeOutLogoPosition.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, GraphicsEngine.VIRTUAL_HEIGHT, 0);
            // An opaque black pixel stretched over the whole screen on MAIN, drawn over the BACK2
            // logo.
            Texture2D fadeoutImage = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Color[] colors = { new Color(0f, 0f, 0f, 1f) };
            fadeoutImage.SetData(colors);
            GxStaticImage fadeOutLogo = new GxStaticImage(fadeOutLogoPosition, fadeoutImage, new Vector2(GraphicsEngine.VIRTUAL_WIDTH, GraphicsEngine.VIRTUAL_HEIGHT), fadeoutImage.Bounds, GRAPHICS_LAYER.MAIN, true); 
            // Starts at alpha 0 so the screen begins uncovered.
            fadeOutLogo.Alpha = 0f;
            GxLinearFadeIn bgFadeIn = new GxLinearFadeIn(fadeOutLogo, 4000, 1000);
            logoFadeOut.AddComponent(bgFadeIn);
            logoFadeOut.AddComponent(fadeOutLogoPosition);
            logoFadeOut.AddComponent(fadeOutLogo);

            newElements.Add(logoFadeOut);

            return newElements;
        }

        #region Menu Screens
        //The button positions of the menus, top to bottom
        private static readonly Vector3[] MenuButtonPositions =
        {
            new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, 700, 0),
            new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, 820, 0),
            new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, 940, 0),
            new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, 1060, 0),
        };

        //A fly button that flies in from the right to its place (on a trigger, or at once) and out to the left on the given triggers
        private static Entity MenuButton(string text, Vector3 place, InButtonPressFunction.OnPress func, IList<object> param,
            int flyInDelay, List<int> flyInIds, List<int> flyOutIds)
        {
            // Every menu button uses the same texture. The button starts 1765 right of place, and
            // the fly-in path ends exactly on place. The fly-out path first rises 50 and moves
            // right 100, then leaves 2000 left of place by 1000 ms.
            Texture2D tex = ContentLoader.Load<Texture2D>("Screens/Common/play_button");
            PositionInformationComponent position = new PositionInformationComponent();
            position.Position = place + new Vector3(1765, 0, 0);

            // flyInIds or flyOutIds may be null for buttons that enter by delay alone or never
            // leave on a trigger, as CreateSettingsScreen passes.
            return CommonEntityFactory.CreateFlyButton(text, position, tex, func, param, false, 0, null, flyInDelay, flyInIds,
                new List<Waypoint>()
                    {
                        new Waypoint(0, position.Position),
                        new Waypoint(750, position.Position + new Vector3(-700, -400, 0)),
                        new Waypoint(950, position.Position + new Vector3(-1800, 50, 0)),
                        new Waypoint(1150, position.Position + new Vector3(-2000f, 0, 0)),
                        new Waypoint(950, position.Position + new Vector3(-1800, -50, 0)),
                        new Waypoint(1500, place)
                    },
                0, flyOutIds,
                new List<Waypoint>()
                    {
                        new Waypoint(0, place),
                        new Waypoint(250, place + new Vector3(100, -50, 0)),
                        new Waypoint(750, place + new Vector3(-600, -150, 0)),
                        new Waypoint(1000, place + new Vector3(-2000, 0, 0))
                    });
        }

        /// <summary>
        /// Builds the main menu on top of the shared sky. Its four buttons arrive on MainMenuIn and
        /// leave on the Play or Intro triggers.
        /// </summary>
        internal static List<Entity> CreateMainMenuScreen()
        {
            List<Entity> newElements = new List<Entity>();

            GraphicsEngine.camera.Reset();

            //The sky and the leaves stay while the menus change
            if (!SkyBgCreated)
                ScreenManager.persistentEntities.AddRange(CreateSkyBg());

            //Create the cursor
            newElements.Add(CommonEntityFactory.Cursor());

            //The title logo drops in; its trigger brings the menu in too
            Entity background = TitleLogo();
            // Removes the logo when Intro is chosen. The Play trigger isn't listed here, so the
            // logo is not deleted by it.
            DeleteOnEvent logoOut = new DeleteOnEvent(background, MainMenuToIntroCutscene);
            background.AddComponent(logoOut);

            newElements.Add(background);

            List<int> flyIn = new List<int>() { MainMenuIn };
            // Quit also sends MainMenuProfileSwitch, so every button leaves through this same
            // list.
            List<int> flyOut = new List<int>() { MainMenuProfileSwitch, MainMenuToIntroCutscene };
            // Rows 0 to 3 of MenuButtonPositions are 120 apart from Y 700. Delays of 1500, 1750,
            // 2000 and 2250 ms make the buttons arrive in order, top first.
            newElements.Add(MenuButton("Play", MenuButtonPositions[0], MainMenuPlayFunction, null, 1500, flyIn, flyOut));
            newElements.Add(MenuButton("Options", MenuButtonPositions[1], OptionsButtonFunction, null, 1750, flyIn, flyOut));
            newElements.Add(MenuButton("Intro", MenuButtonPositions[2], MainMenuToIntroFunction, null, 2000, flyIn, flyOut));
            newElements.Add(MenuButton("Quit", MenuButtonPositions[3], QuitGameFunction, null, 2250, flyIn, flyOut));

            return newElements;
        }

        //Sound on or off
        private static void SoundOnFunction(IList<object> param)
        {
            // Both sound handlers ignore param and call AudioManager directly.
            AudioManager.UnMute();
        }

        private static void SoundOffFunction(IList<object> param)
        {
            AudioManager.Mute();
        }

        private static void SettingsBackFunction(IList<object> param)
        {
            // Back to a newly built main menu. The sky stays, since nothing here resets
            // SkyBgCreated.
            ScreenManager.nextScreen = new MainMenuScreen();
        }

        /// <summary>
        /// Title text at Y 500 and three buttons on rows 1 to 3. With no trigger ids, they fly in
        /// after 0, 250 and 500 ms.
        /// </summary>
        internal static List<Entity> CreateSettingsScreen()
        {
            List<Entity> newElements = new List<Entity>();

            GraphicsEngine.camera.Reset();

            // Checked on each menu screen so the sky is added once, whichever of them opens first
            // after a reset.
            if (!SkyBgCreated)
                ScreenManager.persistentEntities.AddRange(CreateSkyBg());

            newElements.Add(CommonEntityFactory.Cursor());

            Entity title = new Entity();
            PositionInformationComponent titlePosition = new PositionInformationComponent();
            titlePosition.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, 500, 0);
            title.AddComponent(titlePosition);
            GxText titleText = new GxText(titlePosition, GRAPHICS_LAYER.FRONT1, "Options", new Rectangle(0, 0, 600, 150), Color.White, true, false, true, true);
            title.AddComponent(titleText);
            newElements.Add(title);

            newElements.Add(MenuButton("Sound On", MenuButtonPositions[1], SoundOnFunction, null, 0, null, null));
            newElements.Add(MenuButton("Sound Off", MenuButtonPositions[2], SoundOffFunction, null, 250, null, null));
            newElements.Add(MenuButton("Back", MenuButtonPositions[3], SettingsBackFunction, null, 500, null, null));

            return newElements;
        }

        //How many save slots the profile select screen has
        private const int ProfileSlots = 3;

        /// <summary>
        /// Three save slots, storage retrieval, and Back and Delete buttons, plus a Cancel button
        /// that appears only in delete mode.
        /// </summary>
        internal static List<Entity> CreateProfileSelectScreen()
        {
            List<Entity> newElements = new List<Entity>();

            GraphicsEngine.camera.Reset();

            if (!SkyBgCreated)
                ScreenManager.persistentEntities.AddRange(CreateSkyBg());

            newElements.Add(CommonEntityFactory.Cursor());

            //One slot per save file, each loading its own
            for (int i = 1; i <= ProfileSlots; i++)
            {
                Entity slot = new Entity();
                PositionInformationComponent slotPosition = new PositionInformationComponent();
                // Slots are spread across the width in quarter steps: i = 1, 2, 3 gives W/4, W/2
                // and 3W/4 at Y 750.
                slotPosition.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH * i / (ProfileSlots + 1), 750, 0);
                slot.AddComponent(slotPosition);
                // Each loader gets its own entity, its position and its 1-based slot number.
                slot.AddComponent(new GameSaveLoader(slot, slotPosition, i));
                newElements.Add(slot);
            }

            //The save files are read once the storage is there
            Entity storage = new Entity();
            storage.AddComponent(new RetrieveStorageContainer());
            newElements.Add(storage);
            GameController.AddMessage(new MsgRetrieveStorageContainer());

            // Back and Delete both leave when going back to the menu or on to the zone select.
            List<int> flyOut = new List<int>() { ProfileMainMenuSwitch, ProfileToZoneSelect };
            // Back sits at X 400 and Delete at 1520 on the bottom row, Y 1060, like the Back
            // buttons of the zone and level screens.
            newElements.Add(MenuButton("Back", new Vector3(400, 1060, 0), ProfileSelectBackFunction, null, 500, null, flyOut));
            newElements.Add(MenuButton("Delete", new Vector3(1520, 1060, 0), ProfileSelectDeleteFunction, null, 750, null, flyOut));

            //Cancels the delete mode: it only takes the alternate cursor
            Entity cancel = MenuButton("Cancel", new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, 1060, 0), ProfileSelectBackFunction2, null, 0,
                new List<int>() { ProfileStartDelete }, new List<int>() { ProfileDoneDelete });
            // Relies on CreateFlyButton having added an InButtonPressFunction; if GetComponent
            // returned null, this line would throw.
            cancel.GetComponent<InButtonPressFunction>().AcceptAlternate = true;
            newElements.Add(cancel);

            return newElements;
        }

        /// <summary>
        /// A null fadeColor adds no fade-in overlay, as when DemoControllsContinueFunction opens
        /// this screen. LevelSelectBackFunction passes White.
        /// </summary>
        internal static List<Entity> CreateZoneSelect(Color? fadeColor)
        {
            List<Entity> newElements = new List<Entity>();

            GraphicsEngine.camera.Reset();

            if (!SkyBgCreated)
                ScreenManager.persistentEntities.AddRange(CreateSkyBg());

            if (fadeColor.HasValue)
                newElements.Add(CommonEntityFactory.FadeFromColorOverlay(0, 1000, fadeColor.Value));

            newElements.Add(CommonEntityFactory.Cursor());

            //One box per zone, three to a row
            for (int i = 0; i < PlayerProgressState.Zones.Length; i++)
            {
                ZoneInfo zone = PlayerProgressState.Zones[i];
                string image = "Screens/StageSelect/" + zone.Name;
                PositionInformationComponent boxPosition = new PositionInformationComponent();
                // Three columns at X 480, 960 and 1440, with rows 400 apart. For example, i = 4
                // lands at X 480 * 2 = 960 and Y 500 + 400 = 900.
                boxPosition.Position = new Vector3(480 * (i % 3 + 1), 500 + 400 * (i / 3), 0);

                // One path serves both images: StageBox appends _grey when the zone is unlocked,
                // and _locked is passed for the other case. Fades start at 500 ms and last 500 ms.
                Entity stageBox = StageBox(image, image + "_locked", boxPosition, Vector2.Zero, zone, 500, 500);
                if (zone.Status == ZoneStatus.UNLOCKED)
                {
                    //The zone's picture, uncovered when the cursor is over it
                    Texture2D picture = ContentLoader.Load<Texture2D>(image);
                    // BACK1 places the full-colour picture beneath the FRONT1 grey copy that
                    // StageBox hides on cursor-over.
                    stageBox.AddComponent(new GxStaticImage(boxPosition, picture, new Vector2(picture.Width, picture.Height), picture.Bounds, GRAPHICS_LAYER.BACK1));
                }
                // Every box leaves when going back to the main menu. Going forward relies on the
                // clear that StageBoxZoneSelectFunction requests.
                DeleteOnEvent boxOut = new DeleteOnEvent(stageBox, ZoneSelectToMainMenu);
                stageBox.AddComponent(boxOut);
                newElements.Add(stageBox);
            }

            newElements.Add(MenuButton("Back", new Vector3(400, 1060, 0), ZoneSelectBackFunction, null, 500, null,
                new List<int>() { ZoneSelectToMainMenu, ZoneSelectToLevelSelect }));

            return newElements;
        }

        //The backdrop of a zone's screens; it stays until a screen clears everything
        internal static void CreateZoneBackground(ZoneInfo zone)
        {
            // The path is built from the zone name. The entity joins persistentEntities, so it
            // stays across later screens until ScreenManager clears them.
            ScreenManager.persistentEntities.Add(CommonEntityFactory.Background("Screens/LevelSelect/" + zone.Name + "/background"));
            ZoneSpecificBgCreated = true;
        }

        /// <summary>
        /// Zone backdrop (added once per visit), an optional fade, one door per level, and a Back
        /// button.
        /// </summary>
        internal static List<Entity> CreateLevelSelect(ZoneInfo zone, Color? fadeColor)
        {
            List<Entity> newElements = new List<Entity>();

            GraphicsEngine.camera.Reset();

            if (!ZoneSpecificBgCreated)
                CreateZoneBackground(zone);

            if (fadeColor.HasValue)
                newElements.Add(CommonEntityFactory.FadeFromColorOverlay(0, 1000, fadeColor.Value));

            newElements.Add(CommonEntityFactory.Cursor());

            //The doors fall in one after the other
            for (int i = 0; i < zone.Levels.Length; i++)
            {
                // Doors are spaced evenly: with 3 levels, i = 0, 1, 2 gives W/4, W/2 and 3W/4. Y
                // is fixed at 850 - 719 = 131.
                Vector3 position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH * (i + 1) / (zone.Levels.Length + 1), 850 - 719, 0);
                // Delays of 500 + 250i give 500, 750 and 1000 ms for three doors, so they fall in
                // left to right.
                newElements.Add(Door(position, zone, zone.Levels[i], 500 + 250 * i));
            }

            newElements.Add(MenuButton("Back", new Vector3(400, 1060, 0), LevelSelectBackFunction, null, 500, null,
                new List<int>() { LevelSelectToZoneSelect, LevelSelectToLevelLoad }));

            return newElements;
        }

        //Back from the cookie screen to the zone's level select
        private static void CookieScreenToLevelSelect(IList<object> param)
        {
            // Flies out both cookie screen buttons and deletes the progress entity, all of which
            // listen for CookieToHeartToLevelSelect.
            TriggerEventMessage trigger = new TriggerEventMessage(CookieToHeartToLevelSelect);
            GameController.AddMessage(trigger);

            Entity e = new Entity();
            // A null fade colour, so the level select opens with no overlay. The zone backdrop is
            // kept, since ZoneSpecificBgCreated stays set.
            TimerChangeScreen tChange = new TimerChangeScreen(new LevelSelectScreen((ZoneInfo)param[0], null), 1500);
            e.AddComponent(tChange);
            ScreenManager.currentScreen.AddEntity(e);
        }

        /// <summary>
        /// Shows the cookies just gained, progress towards the next heart and an optional new-heart
        /// notice with its sounds, then offers Continue or Menu.
        /// </summary>
        internal static List<Entity> CreateCookieToHeart(int newCookies, ZoneInfo zone, LevelInfo currLevel, int nextLevel, bool passed, bool heartObtained)
        {
            List<Entity> newElements = new List<Entity>();

            GraphicsEngine.camera.Reset();

            if (!ZoneSpecificBgCreated)
                CreateZoneBackground(zone);

            newElements.Add(CommonEntityFactory.Cursor());

            //The cookies against the next heart
            Entity progress = new Entity();
            PositionInformationComponent progressPosition = new PositionInformationComponent();
            progressPosition.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, 450, 0);
            progress.AddComponent(progressPosition);

            // MaxHealth / 4 is an integer index into the cookie targets, so MaxHealth 12 reads
            // entry 3. An index past the end of the table shows 0 as the target instead of
            // throwing.
            int nextHeart = PlayerProgressState.MaxHealth / 4 < CookieToHeartProgression.NewHeartCookieCount.Length
                ? CookieToHeartProgression.NewHeartCookieCount[PlayerProgressState.MaxHealth / 4] : 0;
            GxText cookiesText = new GxText(progressPosition, GRAPHICS_LAYER.FRONT1, "+" + newCookies + " cookies", new Rectangle(0, -150, 800, 120), Color.White, true, false, true, true);
            cookiesText.Font = GraphicsEngine.FontNumbers;
            progress.AddComponent(cookiesText);
            GxText heartText = new GxText(progressPosition, GRAPHICS_LAYER.FRONT1, PlayerProgressState.CookiesObtained + " / " + nextHeart + " to the next heart", new Rectangle(0, 0, 1200, 100), Color.White, true, false, true, true);
            progress.AddComponent(heartText);
            // The bite cue plays for any gain, and the other cue when newCookies is 0 or below,
            // 500 ms in.
            AudioBackground cookieSound = new AudioBackground(progressPosition, AudioManager.GetCue(newCookies > 0 ? "CookieBite" : "NoHearts"), 500);
            progress.AddComponent(cookieSound);

            if (heartObtained)
            {
                GxText newHeartText = new GxText(progressPosition, GRAPHICS_LAYER.FRONT1, "New heart!", new Rectangle(0, 150, 800, 120), Color.White, true, false, true, true);
                newHeartText.Alpha = 0;
                progress.AddComponent(newHeartText);
                // The hidden text fades in at 1500 ms over 500 ms. The three cues below follow at
                // 1000, 1500 and 2000 ms.
                progress.AddComponent(new GxLinearFadeIn(newHeartText, 1500, 500));
                progress.AddComponent(new AudioBackground(progressPosition, AudioManager.GetCue("HeartFillUp"), 1000));
                progress.AddComponent(new AudioBackground(progressPosition, AudioManager.GetCue("NewHeart"), 1500));
                progress.AddComponent(new AudioBackground(progressPosition, AudioManager.GetCue("NewHeartFistPump"), 2000));
            }
            // Two DeleteOnEvent components, so the text leaves on either exit.
            progress.AddComponent(new DeleteOnEvent(progress, CookieToHeartToLevelLoad));
            progress.AddComponent(new DeleteOnEvent(progress, CookieToHeartToLevelSelect));
            newElements.Add(progress);

            //On to the next level when this one was passed, else again
            GameScreen next = passed && nextLevel != -1
                ? new LevelLoadScreen(zone, zone.Levels[nextLevel - 1])
                : new LevelLoadScreen(zone, currLevel);
            // nextLevel is 1-based, hence Levels[nextLevel - 1]. When nextLevel is -1 or the level
            // was not passed, currLevel is reloaded instead.
            List<int> flyOut = new List<int>() { CookieToHeartToLevelLoad, CookieToHeartToLevelSelect };
            // param holds the prepared LevelLoadScreen at index 0 and null at index 1 for
            // CookieScreenContinue.
            newElements.Add(MenuButton("Continue", MenuButtonPositions[2], CookieScreenContinue, new List<object>() { next, null }, 500, null, flyOut));
            // Rows 2 and 3 of MenuButtonPositions, entering at 500 and 750 ms.
            newElements.Add(MenuButton("Menu", MenuButtonPositions[3], CookieScreenToLevelSelect, new List<object>() { zone }, 750, null, flyOut));

            return newElements;
        }

        //The controls screen goes on to the zone select
        private static void DemoControllsContinueFunction(IList<object> param)
        {
            // Opens the zone select with no fade colour, so no overlay is added.
            ScreenManager.nextScreen = new ZoneSelectScreen(null);
        }
        #endregion

        //Method used with level transition.  Avoids code duplication
        private static List<Entity> CreateSkyBg()
        {
            // Returns the sky and leaf entities for the caller to place in persistentEntities.
            // Setting SkyBgCreated inside keeps the guarded callers from adding a second sky.
            List<Entity> skyBG = new List<Entity>();

            Entity bg = new Entity();
            Texture2D bgtexture = ContentLoader.Load<Texture2D>("Screens/MainMenuScreen/sky_bg");
            PositionInformationComponent bgPosition = new PositionInformationComponent();
            bgPosition.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, GraphicsEngine.VIRTUAL_HEIGHT, 0);
            bg.AddComponent(bgPosition);

            // The sky texture is drawn wrapping horizontally on BACK3, sized 1925 x 1080.
            AnWrapHorizontal wrapComponent = new AnWrapHorizontal(bgPosition, bgtexture, new Vector2(1925, 1080), GRAPHICS_LAYER.BACK3, default(Vector2), 20000);

            bg.AddComponent(wrapComponent);
            skyBG.Add(bg);


            // The leaves come from ParticleEmitterFactory. The transition handlers above remove
            // them with ParticleEmitterHandler.RemoveEmitters.
            skyBG.AddRange(ParticleEmitterFactory.MenuScreenLeaves());

            SkyBgCreated = true;

            return skyBG;
        }

        #endregion

        /**
         * Generates a locked/unlocked zone display box 
         * Params - Strings : Unlocked and locked images
         *        - Position Info Component
         *        - Offset
         *        - ZoneInfo
         *        - Fade start and time
         */
        private static Entity StageBox(string unlockedImage, string lockedImage, PositionInformationComponent posInfo, Vector2 offset, ZoneInfo zone, double fadeStart, double fadeTime)
        {
            // Unlocked zones get a clickable box with cursor-over effects; locked zones get only a
            // fading image.
            Entity stageBox = new Entity();

            if (zone.Status == ZoneStatus.UNLOCKED)
            {
                Texture2D image = ContentLoader.Load<Texture2D>(unlockedImage + "_grey");
                // The press area is sized from the grey image and shifted by offset. A press
                // passes the zone as param[0] to StageBoxZoneSelectFunction.
                InButtonPressFunction ibpf = new InButtonPressFunction(posInfo, new Vector2(image.Width, image.Height), offset, StageBoxZoneSelectFunction, new List<object>() { zone }, "ButtonPressForward");
                stageBox.AddComponent(ibpf);

                GxStaticImage gxHidden = new GxStaticImage(posInfo, image, new Vector2(image.Width, image.Height), image.Bounds, GRAPHICS_LAYER.FRONT1, false, offset);
                // Starts at alpha 0, and from then on HideOnCursorOver controls it.
                gxHidden.Alpha = 0.0f;
                stageBox.AddComponent(gxHidden);

                HideOnCursorOver hocoHidden = new HideOnCursorOver(gxHidden, posInfo, new Vector2(image.Width, image.Height));
                hocoHidden.Offset = offset;
                hocoHidden.FadeDelay = (int)fadeStart;
                // fadeStart and fadeTime arrive as doubles and are cut to whole milliseconds for
                // each cursor-over component.
                hocoHidden.FadeDuration = (int)fadeTime;
                stageBox.AddComponent(hocoHidden);

                Texture2D IbxTex = ContentLoader.Load<Texture2D>("Screens/StageSelect/info_box");
                // The info box X offset is image.Width / 2 - IbxTex.Width / 2 plus offset. For a
                // 400-wide image and a 150-wide box, that is 200 - 75 = 125.
                GxStaticImage gxInfoBox = new GxStaticImage(posInfo, IbxTex, new Vector2(IbxTex.Width, IbxTex.Height), IbxTex.Bounds, GRAPHICS_LAYER.MAIN, false, new Vector2((image.Width / 2 - IbxTex.Width / 2), 0) + offset);
                RevealOnCursorOver rocoInfoBox = new RevealOnCursorOver(gxInfoBox, posInfo, new Vector2(image.Width, image.Height));
                rocoInfoBox.Offset = offset;
                rocoInfoBox.FadeDelay = (int)fadeStart;
                rocoInfoBox.FadeDuration = (int)fadeTime;
                stageBox.AddComponent(gxInfoBox);
                stageBox.AddComponent(rocoInfoBox);

                int score = 0;
                int cookies = 0;
                // Score and cookie totals are summed across every level of the zone. An empty
                // Levels array shows 0 for both.
                foreach (LevelInfo l in zone.Levels)
                {
                    score += l.Score;
                    cookies += l.Cookies;
                }

                // The texts share the info box X. Their Y values (-1 + 5, -75 + 7, -30 + 7, -113)
                // stack score, cookies, count and title inside the box.
                GxText gxScore = new GxText(posInfo, GRAPHICS_LAYER.FRONT1, score.ToString(), new Rectangle(image.Width / 2 - IbxTex.Width / 2 + (int)offset.X, -1 + (int)offset.Y + 5, 149, 30), Color.Black, false, false, true, true);
                gxScore.Font = GraphicsEngine.FontNumbers;
                stageBox.AddComponent(gxScore);
                // Only the score reveal carries the LevelDetailsPopup cue, so a single sound plays
                // as the box opens.
                RevealOnCursorOver rocoScore = new RevealOnCursorOver(gxScore, posInfo, new Vector2(image.Width, image.Height), "LevelDetailsPopup");
                rocoScore.Offset = offset;
                rocoScore.FadeDelay = (int)fadeStart;
                rocoScore.FadeDuration = (int)fadeTime;
                stageBox.AddComponent(rocoScore);

                GxText gxCookies = new GxText(posInfo, GRAPHICS_LAYER.FRONT1, cookies.ToString(), new Rectangle(image.Width / 2 - IbxTex.Width / 2 + 20 + (int)offset.X, -75 + (int)offset.Y + 7, 95, 45), Color.White, true, false, true, true);
                gxCookies.Font = GraphicsEngine.FontNumbers;
                stageBox.AddComponent(gxCookies);
                RevealOnCursorOver rocoCookies = new RevealOnCursorOver(gxCookies, posInfo, new Vector2(image.Width, image.Height));
                rocoCookies.Offset = offset;
                rocoCookies.FadeDelay = (int)fadeStart;
                rocoCookies.FadeDuration = (int)fadeTime;
                stageBox.AddComponent(rocoCookies);

                int cookiesCollected = 0;
                foreach (LevelInfo l in zone.Levels)
                {
                    if (l.Status == LevelStatus.UNLOCKED)
                        cookiesCollected += 1;
                }

                GxText gxCookiesCollected = new GxText(posInfo, GRAPHICS_LAYER.FRONT1, cookiesCollected.ToString(), new Rectangle(image.Width / 2 - IbxTex.Width / 2 + 20 + (int)offset.X, -30 + (int)offset.Y + 7, 95, 45), Color.White, true, false, true, true);
                gxCookiesCollected.Font = GraphicsEngine.FontNumbers;
                stageBox.AddComponent(gxCookiesCollected);
                RevealOnCursorOver rocoCookiesCollected = new RevealOnCursorOver(gxCookiesCollected, posInfo, new Vector2(image.Width, image.Height));
                rocoCookiesCollected.Offset = offset;
                rocoCookiesCollected.FadeDelay = (int)fadeStart;
                rocoCookiesCollected.FadeDuration = (int)fadeTime;
                stageBox.AddComponent(rocoCookiesCollected);

                GxText gxTitle = new GxText(posInfo, GRAPHICS_LAYER.FRONT1, zone.Name, new Rectangle(image.Width / 2 - IbxTex.Width / 2 + (int)offset.X, -113 + (int)offset.Y, 149, 20), Color.White, false, false, true, true);
                stageBox.AddComponent(gxTitle);
                RevealOnCursorOver rocoTitle = new RevealOnCursorOver(gxTitle, posInfo, new Vector2(image.Width, image.Height));
                rocoTitle.Offset = offset;
                rocoTitle.FadeDelay = (int)fadeStart;
                rocoTitle.FadeDuration = (int)fadeTime;
                stageBox.AddComponent(rocoTitle);

                // posInfo joins the entity after every component that reads it has been created.
                stageBox.AddComponent(posInfo);
            }
            else
            {
                // No press handler is added, so a locked zone can't be selected. Its image fades
                // in from fadeStart over fadeTime.
                Texture2D image = ContentLoader.Load<Texture2D>(lockedImage);

                GxStaticImage gxLocked = new GxStaticImage(posInfo, image, new Vector2(image.Width, image.Height), image.Bounds, GRAPHICS_LAYER.BACK1, false, offset);
                gxLocked.Alpha = 0.0f;
                stageBox.AddComponent(gxLocked);
                GxLinearFadeIn gxFade = new GxLinearFadeIn(gxLocked, fadeStart, fadeTime);
                stageBox.AddComponent(gxFade);
            }

            return stageBox;
        }
    }
}
