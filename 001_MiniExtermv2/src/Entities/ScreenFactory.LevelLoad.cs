/*
 * Builds the level-load screen as one entity whose components all share a single position
 * component, so the board and everything drawn on it move together. The screen shows the board,
 * the zone banner, the level number, objectives read from the level's data asset, the high score
 * and the cookies earned. The board drops in on one spline after a delay and leaves on a second
 * spline that waits for the LevelLoadToPlay trigger. An AsyncDataLoader runs
 * LevelFactory.LoadResources for the zone while LOADING_DONE listeners hide the gear, swap the
 * loading text for a pulsating prompt and make it pulse. On input, LevelLoadContinueFunction sends
 * the exit trigger, fades to black and schedules the change to the prepared screen; it also clears
 * ZoneSpecificBgCreated, which this method sets.
 */
namespace MiniExterm_v2.Entities {
    using System;
    using System.Collections.Generic;
    using MiniExterm_v2;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using MiniExterm_v2.Components.AI;
    using MiniExterm_v2.Components.Graphics;
    using MiniExterm_v2.Subsystems.Audio;
    using MiniExterm_v2.Subsystems.Content;
    using MiniExterm_v2.Subsystems.Graphics;
    using MiniExterm_v2.Subsystems.Screen;
    using MiniExterm_v2.Components;
    using MiniExterm_v2.Components.Triggers;
    using MiniExterm_v2.Components.Audio;
    using MiniExterm_v2.Subsystems;
    using MiniExterm_v2.Subsystems.GameController;
    using MiniExterm_v2.State;

    public static partial class ScreenFactory {
        /// <summary>
        /// Returns a list holding exactly one entity, the whole load screen.
        /// </summary>
        public static List<Entity> CreateLevelLoadScreen(ZoneInfo zone, LevelInfo level) {
            var lst = new List<Entity>();
            GraphicsEngine.camera.Reset();
            // The zone background is built only once until LevelLoadContinueFunction resets the
            // flag, so repeated calls for the same visit do not stack backgrounds.
            if (ZoneSpecificBgCreated == false) {
                ScreenFactory.CreateZoneBackground(zone);
                ZoneSpecificBgCreated = true;
            }

            var screen = new Entity();

            // Every visual component below takes postc plus its own offset, so the spline
            // movements reposition the whole board at once.
            var postc = new PositionInformationComponent();
            postc.Position = new Vector3(960, 0, 0);
            screen.AddComponent(postc);

            var bg = ContentLoader.Load<Texture2D>(@"Screens/LevelLoad/bg");
            var gxbg = new GxStaticImage(postc, bg, new Vector2(bg.Width, bg.Height), bg.Bounds, GRAPHICS_LAYER.BACK1);
            screen.AddComponent(gxbg);

            var logobannerg = ContentLoader.Load<Texture2D>(@"Screens/LevelLoad/" + zone.Name + @"/banner");
            var gxlobanner = new GxStaticImage(postc, logobannerg, new Vector2(logobannerg.Width, logobannerg.Height),
                logobannerg.Bounds, GRAPHICS_LAYER.MAIN, false, new Vector2(0, -646));
            screen.AddComponent(gxlobanner);

            // Entrance path: after a 1000 ms delay it overshoots, bounces back 200 units and
            // settles at 540 + bg.Height / 2. With bg.Height = 1000 (integer half 500), y goes 0,
            // 1190 at 1500, 990 at 1550, 1040 at 1600.
            var bsp1 =
                new BSplineWaypointMovement(postc) {
                    IsSystemComponent = true,
                    Loop = false,
                    Points =
                        new List<Utilities.Waypoint>() {new Utilities.Waypoint(0, postc.Position),
                            new Utilities.Waypoint(1500,
                                postc.Position + new Vector3(0, 540 + bg.Height / 2 + 150, 0)),
                            new Utilities.Waypoint(1550,
                                postc.Position + new Vector3(0, 540 + bg.Height / 2 - 50, 0)),
                            new Utilities.Waypoint(1600,
                                postc.Position + new Vector3(0, 540 + bg.Height / 2, 0))

                        },
                    StartDelay = 1000
                };
            // Only the entrance spline is started here. The exit spline stays idle until the
            // LevelLoadToPlay trigger it is constructed with.
            bsp1.Start();
            screen.AddComponent(bsp1);

            // Exit path, the entrance in reverse: from the resting y it lifts 50 units by 500,
            // drops 150 below rest by 800, then goes to y = -100 by 1000. The first point must
            // equal bsp1's last point or the board would jump.
            var bsp2 =
                new BSplineWaypointMovement(postc, ScreenFactory.LevelLoadToPlay) {
                    IsSystemComponent = true,
                    Loop = false,
                    Points =
                        new List<Utilities.Waypoint>() {
                        
                            new Utilities.Waypoint(0,
                                postc.Position + new Vector3(0, 540 + bg.Height / 2, 0)),
                            new Utilities.Waypoint(500,
                                postc.Position + new Vector3(0, 540 + bg.Height / 2 - 50, 0)),
                            new Utilities.Waypoint(800,
                                postc.Position + new Vector3(0, 540 + bg.Height / 2 + 150, 0)),
                            new Utilities.Waypoint(1000,
                                postc.Position + new Vector3(0, -100, 0))
                        },
                    StartDelay = 0
                };
            screen.AddComponent(bsp2);

            // The same cue plays for the entrance here and, through the LevelLoadToPlay event, for
            // the exit.
            var ao1 = new AudioBackground(postc, AudioManager.GetCue("ResultsBoardFallIn"), 1200);
            screen.AddComponent(ao1);

            var bo2 = new AudioBackgroundOnEvent(ScreenFactory.LevelLoadToPlay, postc,
                AudioManager.GetCue("ResultsBoardFallIn"), 700);
            screen.AddComponent(bo2);

            // Offsets built from -bg.Height keep the text tied to the board's top edge whatever
            // the texture's size.
            var zones = new GxText(postc, GRAPHICS_LAYER.FRONT1, zone.Name,
                new Rectangle(0, -bg.Height + 101, 437, 57), Color.White, true, false, true, true);
            screen.AddComponent(zones);

            var leveln = new GxText(postc, GRAPHICS_LAYER.FRONT1, level.LevelNumber.ToString(),
                new Rectangle(0, -bg.Height + 180, 140, 100), Color.White, true, false, true, true);
            leveln.Font = GraphicsEngine.FontNumbers;
            screen.AddComponent(leveln);

            // Boss levels get the boss banner and every other type gets the regular one, both from
            // the LevelSelect folder for this zone.
            Texture2D bannertitle = null;
            if (level.Type == LevelType.BOSS) {
                bannertitle = ContentLoader.Load<Texture2D>(@"Screens/LevelSelect/" + zone.Name + @"/boss_unlocked");
            }
            else {
                bannertitle = ContentLoader.Load<Texture2D>(@"Screens/LevelSelect/" + zone.Name +
                                                            @"/level_unlocked");
            }
            var bannertitleandim = new AnAnimation2(postc, bannertitle, true, GRAPHICS_LAYER.FRONT3);
            // Set up with the same CreateFrames arguments as the loading gear further down.
            bannertitleandim.Frames = AnAnimation2.CreateFrames(5, 100, bannertitle);
            bannertitleandim.Offset = new Vector2(400, -660);
            screen.AddComponent(bannertitleandim);

            // The asset path combines zone name and level number, e.g. level 3 loads
            // "Levels/<zone>/level-3". The objectives below read their targets from this data.
            var leveldata = ContentLoader.Load<MiniExterm_v2_Content.Readers.LevelInfo>(@"Levels/" + zone.Name + @"/level-" +
                                                                                        level.LevelNumber);

            //constant stuff
            var leveloo = new GxText(postc, GRAPHICS_LAYER.FRONT1, "Level Objectives:",
                new Rectangle(0, -565, 450, 55), Color.White, true, false, true, true);
            leveloo.Font = GraphicsEngine.FontDefault;
            screen.AddComponent(leveloo);

            var cookiesmessage = new GxText(postc, GRAPHICS_LAYER.FRONT1, "Finish the level with at least:",
                new Rectangle(-bg.Width / 2 + 320, -450, 315, 85), Color.Black,
                false, true, true, true);
            cookiesmessage.Font = GraphicsEngine.FontDefaultSmaller;
            screen.AddComponent(cookiesmessage);

            // Float division shows the health target in hearts with fractions kept; a
            // HealthForCookies of 10 displays as "2.5".
            var cookiesneeded = new GxText(postc, GRAPHICS_LAYER.FRONT2, (leveldata.HealthForCookies/4f).ToString(),
                new Rectangle(-bg.Width / 2 + 320 - 110, -355, 150, 112), Color.White, true, false, true, true);
            cookiesneeded.Font = GraphicsEngine.FontNumbers;
            screen.AddComponent(cookiesneeded);

            var cookiesm = new GxText(postc, GRAPHICS_LAYER.FRONT2, " hearts.", new Rectangle(-bg.Width / 2 + 320 + 50, -375, 200, 50), 
                Color.Black, false, false, true, false);
            screen.AddComponent(cookiesm);


            var secondsmessage = new GxText(postc, GRAPHICS_LAYER.FRONT1, "Finish the level with at least:",
                new Rectangle(-bg.Width / 2 + 820, -450, 315, 85), Color.Black,
                false, true, false, true);
            secondsmessage.Font = GraphicsEngine.FontDefaultSmaller;
            screen.AddComponent(secondsmessage);

            // The seconds target sits in the middle column. Its message and "remaining." lines
            // share the x of -bg.Width / 2 + 820.
            var secondsneeded = new GxText(postc, GRAPHICS_LAYER.FRONT2, ((float)leveldata.SecondsForCookie).ToString(),
                new Rectangle(-bg.Width / 2 + 710, -375, 150, 112), Color.White, true, false, true, true);
            secondsneeded.Font = GraphicsEngine.FontNumbers;
            screen.AddComponent(secondsneeded);

            var secondsm = new GxText(postc, GRAPHICS_LAYER.FRONT2, " seconds", new Rectangle(-bg.Width / 2 + 880, -395, 200, 50), 
                Color.Black, false, false, true, false);
            screen.AddComponent(secondsm);

            var secondsremaining = new GxText(postc, GRAPHICS_LAYER.FRONT1, "remaining.",
                new Rectangle(-bg.Width / 2 + 820, -300, 315, 85), Color.Black,
                false, true, false, true);
            secondsremaining.Font = GraphicsEngine.FontDefaultSmaller;
            screen.AddComponent(secondsremaining);
            //end constant stuff

            if (level.Type == LevelType.REGULAR) {
                var npckm = new GxText(postc, GRAPHICS_LAYER.FRONT1, "Exterminate at least:",
                    new Rectangle(-bg.Width / 2 + 1163 + 150, -450, 315, 85), Color.Black,
                    false, true, true, true);
                npckm.Font = GraphicsEngine.FontDefaultSmaller;
                screen.AddComponent(npckm);

                var npcsneeded = new GxText(postc, GRAPHICS_LAYER.FRONT2, ((float)leveldata.NpcsKilledForCookie).ToString(),
                    new Rectangle(-bg.Width / 2 + 1163 + 40, -355, 150, 115), Color.White, true, false, true, true);
                npcsneeded.Font = GraphicsEngine.FontNumbers;
                screen.AddComponent(npcsneeded);

                var npcsm = new GxText(postc, GRAPHICS_LAYER.FRONT2, " bugs.",
                    new Rectangle(-bg.Width / 2 + 1163 + 210, -375, 200, 50), Color.Black, false,
                    false, true, false);
                screen.AddComponent(npcsm);
            }
            else if (level.Type == LevelType.BOSS) {
                var npckm = new GxText(postc, GRAPHICS_LAYER.FRONT1, "Exterminate the boss!",
                    new Rectangle(-bg.Width / 2 + 1163 + 150, -380, 315, 85),
                    Color.Black, false, true, true, true);
                npckm.Font = GraphicsEngine.FontDefaultSmaller;
                screen.AddComponent(npckm);
            }

            var highscorem = new GxText(postc, GRAPHICS_LAYER.FRONT1, "Current High Score",
                new Rectangle(-155, -113, 380, 70), Color.Black, false, false, true, true);
            screen.AddComponent(highscorem);

            var highscore = new GxText(postc, GRAPHICS_LAYER.FRONT1, level.Score.ToString(),
                new Rectangle(190, -95, 380, 112), Color.Black, false, false, true, true);
            highscore.Font = GraphicsEngine.FontNumbers;
            screen.AddComponent(highscore);

            var cookiesobtained = new GxText(postc, GRAPHICS_LAYER.FRONT1, "Cookies Obtained",
                new Rectangle(-155, -201, 380, 70), Color.Black, false, false, true, true);
            screen.AddComponent(cookiesobtained);

            // Cookie icons are drawn one per threshold, at x offsets 101, 213 and 326. So 0 shows
            // none, 2 shows the first two, and any count above 3 still shows three.
            int i = level.Cookies;
            var cookie = ContentLoader.Load<Texture2D>(@"Screens/LevelLoad/cookie_icon");

            if (i > 0) {
                var cookiey =
                    new GxStaticImage(postc, cookie, new Vector2(cookie.Width, cookie.Height), cookie.Bounds,
                        GRAPHICS_LAYER.FRONT2, false, new Vector2(-155 + 256, -201 + 2));
                screen.AddComponent(cookiey);
            }
            if (i > 1) {
                var cookiex =
                    new GxStaticImage(postc, cookie, new Vector2(cookie.Width, cookie.Height), cookie.Bounds,
                        GRAPHICS_LAYER.FRONT2, false, new Vector2(-155 + 256 + 112, -201 + 2));
                screen.AddComponent(cookiex);
            }
            if (i > 2) {
                var cookiez =
                    new GxStaticImage(postc, cookie, new Vector2(cookie.Width, cookie.Height), cookie.Bounds,
                        GRAPHICS_LAYER.FRONT2, false, new Vector2(-155 + 256 + 225, -201 + 2));
                screen.AddComponent(cookiez);
            }
            var bgGear = ContentLoader.Load<Texture2D>(@"Screens/LevelLoad/gear_loading");
            var bgGear_And = new AnAnimation2(postc, bgGear, true, GRAPHICS_LAYER.FRONT2);
            bgGear_And.Frames = AnAnimation2.CreateFrames(5, 100, bgGear);
            bgGear_And.Offset = new Vector2(600, -40);
            screen.AddComponent(bgGear_And);

            // The gear animation is hidden when a SYSTEM LOADING_DONE message arrives.
            var hgO = new GxHideOnEvent(MESSAGE_GROUP.SYSTEM, MESSAGE_TYPE.LOADING_DONE, bgGear_And);
            screen.AddComponent(hgO);

            var loadingText = new GxText(postc, GRAPHICS_LAYER.FRONT2, "Now Loading...",
                new Rectangle(0, -45, 875, 60), Color.White, false, false, true, true);
            // The loading text starts fully visible and the prompt starts invisible. GxSwitch
            // exchanges them on LOADING_DONE and GxPulsateOnMsg pulses the prompt once loading is
            // done.
            loadingText.Alpha = 1.0f;
            screen.AddComponent(loadingText);

            var text = new GxText(postc, GRAPHICS_LAYER.FRONT2, "Press Any Button To Start!",
                new Rectangle(0, -45, 687, 60), Color.White, false, false, true, true);
            text.Alpha = 0.0f;
            screen.AddComponent(text);

            var pulsate = new GxPulsateOnMsg(text, 500, 0.25f, MESSAGE_GROUP.SYSTEM,
                MESSAGE_TYPE.LOADING_DONE);
            screen.AddComponent(pulsate);

            var gxswitch = new GxSwitch(loadingText, text, MESSAGE_GROUP.SYSTEM, MESSAGE_TYPE.LOADING_DONE);
            screen.AddComponent(gxswitch);

            // Runs LevelFactory.LoadResources with the zone as its only parameter, handing it a
            // LoadingDoneMessage.
            var asl = new AsyncDataLoader(LevelFactory.LoadResources, new List<object>() { zone }, new LoadingDoneMessage());
            screen.AddComponent(asl);

            //start
            FunctionOnInput ff = null;
            // Only the living-room boss level plays a cutscene first. The cutscene wraps the
            // LevelScreen it hands over to, and both screens are constructed now rather than when
            // input arrives.
            if (zone.Zone == ZoneInfo.ZoneNames.LivingRoom && level.Type == LevelType.BOSS)
            {
                ff =
                   new FunctionOnInput(LevelLoadContinueFunction, new List<object>() { new CutScene(CUTSCENE.LIVINGROOM_BOSS, new LevelScreen(zone, level)) });
            }
            else {
                ff =
                    new FunctionOnInput(LevelLoadContinueFunction, new List<object>() { new LevelScreen(zone, level) });
            }
            //end
            screen.AddComponent(ff);

            lst.Add(screen);
            return lst;
        }

        /// <summary>
        /// Called with param[0] holding the screen to switch to. A value that is not a GameScreen
        /// makes the cast throw. The trigger starts the board's exit spline and exit sound, then a
        /// black fade overlay is added and the screen change is scheduled.
        /// </summary>
        private static void LevelLoadContinueFunction(IList<object> param) {
            // Cleared so the next level-load screen builds its zone background again.
            ZoneSpecificBgCreated = false;
            var tme = new TriggerEventMessage(ScreenFactory.LevelLoadToPlay);
            GameController.AddMessage(tme);

            ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColorOverlay(1000, 500, Color.Black));

            var ent = new Entity();
            // Set before the timed change is queued, so the switch after 2000 clears the current
            // lists and entities rather than carrying them into the level.
            ScreenManager.ClearAllListsAndEntities = true;
            var tcs = new TimerChangeScreen((GameScreen)param[0], 2000);
            ent.AddComponent(tcs);
            ScreenManager.currentScreen.AddEntity(ent);
        }
    }
}
