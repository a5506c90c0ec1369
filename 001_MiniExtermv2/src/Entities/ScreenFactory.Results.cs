/*
 * Builds the results screen that follows a level as a list of entities, pulling textures and sound
 * cues by content name. A white fade, a foreground rising from below and a falling board are
 * scheduled on a millisecond timeline. The board shows the sign for the outcome, the run's
 * statistics and a total that counts up in stages, followed by the earned cookies and their "new"
 * badges. Nearly every board element is positioned by offsets from the board's shared position
 * component, so it moves with the board as it falls in and out. The ResultsScreenToCookieScreen
 * event links the Continue button, the board's exit motion and its exit sound.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Utilities;
using MiniExterm_v2.Components;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Components.Audio;
using static MiniExterm_v2.Subsystems.Screen.ResultsScreen;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.Audio;

namespace MiniExterm_v2.Entities {
    public static partial class ScreenFactory {
        /// <summary>
        /// Returns entities in this order: cursor, fade overlay, foreground, board, Continue button
        /// and cookie widgets. cookies is read at indexes 0 to 2 and newHighScore at 0 to 3, so
        /// they need at least three and four elements. The six values after the button's handler
        /// are passed along to ResultsScreenContinueButton.
        /// </summary>
        public static List<Entity> CreateResultsScreen(ZoneInfo zone, LevelInfo level, int nextLevel, StageCompletionState status, int seconds, int bugs, int health, int score, bool[] cookies, bool[] newHighScore, int newCookies,
                                                       bool heartObtained) {
            // Counts earned cookies, from zero to three; each is worth 10000 points in the final
            // counter stage.
            int totalCookies = 0;
            if (cookies[0]) totalCookies++;
            if (cookies[1]) totalCookies++;
            if (cookies[2]) totalCookies++;

            // Bonus weights: for example 120 seconds, 3 bugs, health 8 and 2 cookies give 600,
            // 150, 400 and 20000 points.
            int secondsScore = seconds * 5;
            int bugsScore = bugs * 50;
            int healthScore = health * 50;
            int cookiesScore = totalCookies * 10000;
            // Running total after each bonus stage; each counter below counts from the previous
            // value of this total to the next.
            int counterScore = score;

            List<Entity> outList = new List<Entity>();

            // Resets the camera so the screen-space coordinates below, centred on 960x540, land on
            // the visible 1920x1080 area.
            GraphicsEngine.camera.Reset();

            #region background

            // Builds the zone background only when ZoneSpecificBgCreated is false.
            if (!ZoneSpecificBgCreated) {
                CreateZoneBackground(zone);
            }

            outList.Add(CommonEntityFactory.Cursor());
            // Puts the cursor at the screen centre.
            InputEngine.CursorPosition = new Vector2(960, 540);

            outList.Add(CommonEntityFactory.FadeFromColorOverlay(500, 500, Color.White));
            Entity foreground = new Entity();
            {
                // The foreground texture path includes the zone name, so each zone needs its own
                // foreground asset.
                Texture2D foregroundTex = ContentLoader.Load<Texture2D>("Screens/ResultsScreen/" + zone.Name + "/foreground");
                PositionInformationComponent pos = new PositionInformationComponent();
                // Starts one texture height below the bottom edge and is centred on x = 1920 minus
                // half its width; the movement below lifts it by exactly its height, e.g. a
                // 300-pixel-tall image goes from y 1380 to 1080.
                pos.Position = new Vector3(1920 - foregroundTex.Width/2, 1080 + foregroundTex.Height, 0);
                foreground.AddComponent(pos);

                GxStaticImage foregroundImg = new GxStaticImage(pos, foregroundTex, new Vector2(foregroundTex.Width, foregroundTex.Height), foregroundTex.Bounds, GRAPHICS_LAYER.FRONT3);
                foreground.AddComponent(foregroundImg);

                LinearMovementComponent anim = new LinearMovementComponent(foreground, pos, pos.Position, pos.Position - new Vector3(0,foregroundTex.Height,0), 2000, 500, false, false);
                anim.IsSystemComponent = true;
                foreground.AddComponent(anim);
            }
            outList.Add(foreground);

            // Shared by the board and by every sign, number, badge and sound attached to it; all
            // of these take offsets from this position, so they move together.
            PositionInformationComponent bgPos = new PositionInformationComponent();
            bgPos.Position = new Vector3(960, -50, 0);
            Entity bgEntity = new Entity();
            {
                Texture2D bgTexture = ContentLoader.Load<Texture2D>("Screens/ResultsScreen/bg");

                bgEntity.AddComponent(bgPos);
                GxStaticImage bg = new GxStaticImage(bgPos, bgTexture, new Vector2(bgTexture.Width, bgTexture.Height), bgTexture.Bounds, GRAPHICS_LAYER.BACK1);
                bgEntity.AddComponent(bg);

                // Drops the board from y -50 to a rest of 490 + height/2, overshooting by 50 and
                // bouncing back 15 short first; for a board 800 high the y values at 0, 750, 950
                // and 1150 ms are -50, 940, 875 and 890.
                List<Waypoint> fallInAnim = new List<Waypoint> {
                    new Waypoint(0, bgPos.Position),
                    new Waypoint(750, bgPos.Position + new Vector3(0, 540 + bgTexture.Height / 2 + 50, 0)),
                    new Waypoint(950, bgPos.Position + new Vector3(0, (540 + bgTexture.Height / 2) - 15, 0)),
                    new Waypoint(1150, bgPos.Position + new Vector3(0, 540 + bgTexture.Height / 2, 0))
                };

                // Starts right away with a 1500 ms delay, so the board appears after the white
                // fade.
                BSplineWaypointMovement fallIn = new BSplineWaypointMovement(bgPos);
                fallIn.Points = fallInAnim;
                fallIn.StartDelay = 1500;
                fallIn.Loop = false;
                fallIn.IsSystemComponent = true;
                fallIn.Start();
                bgEntity.AddComponent(fallIn);

                // Plays the fall-in path in reverse, back to y -50; it is tied to
                // ResultsScreenToCookieScreen and, unlike fallIn, Start is not called here.
                BSplineWaypointMovement fallOut = new BSplineWaypointMovement(bgPos, ResultsScreenToCookieScreen) { 
                    IsSystemComponent = true, 
                    Loop = false, 
                    Points = new List<Waypoint> {
                        new Waypoint(0, bgPos.Position + new Vector3(0, 540+bgTexture.Height/2, 0)),
                        new Waypoint(750, bgPos.Position + new Vector3(0, (540 + bgTexture.Height / 2) - 15, 0)),
                        new Waypoint(950, bgPos.Position + new Vector3(0, 540 + bgTexture.Height / 2 + 50, 0)),
                        new Waypoint(1150, bgPos.Position)
                    },
                    StartDelay = 0
                };
                bgEntity.AddComponent(fallOut);

                // The 1700 ms delay lines the paper sound up with the board's drop, which begins
                // at 1500 ms.
                AudioBackground paperAudio = new AudioBackground(bgPos, AudioManager.GetCue("ResultsBoardFallIn"), 1700);
                bgEntity.AddComponent(paperAudio);

                // Reuses the fall-in cue for the exit, fired by the same event that drives
                // fallOut.
                AudioBackgroundOnEvent paperAudioOut = new AudioBackgroundOnEvent(ResultsScreenToCookieScreen, bgPos, AudioManager.GetCue("ResultsBoardFallIn"), 900);
                bgEntity.AddComponent(paperAudioOut);

                // The rectangle is an offset from bgPos, so the title sits on the board's upper
                // left.
                GxText boardTitle = new GxText(bgPos, GRAPHICS_LAYER.FRONT3, "Results", new Rectangle(-285, -580, 400, 100), Color.White, true, false, true, true);
                bgEntity.AddComponent(boardTitle);
            }
            #endregion

            #region sign

            {
                Texture2D sign = null;
                IAudioComponent saying = null;
                // Only these three states load a sign and a voice cue; the image below reads the
                // sign's size right away, so status is expected to be one of them.
                switch (status) {
                    case StageCompletionState.Success:
                        saying = new AudioBackground(bgPos, AudioManager.GetCue("LevelComplete"), 2900);
                        sign = ContentLoader.Load<Texture2D>("Screens/ResultsScreen/win_image");
                        break;
                    case StageCompletionState.Death:
                        saying = new AudioBackground(bgPos, AudioManager.GetCue("LevelFailed"), 2900);
                        sign = ContentLoader.Load<Texture2D>("Screens/ResultsScreen/HO_image");
                        break;
                    case StageCompletionState.TimeOver:
                        saying = new AudioBackground(bgPos, AudioManager.GetCue("LevelFailed"), 2900);
                        sign = ContentLoader.Load<Texture2D>("Screens/ResultsScreen/TO_image");
                        break;
                }

                // Drawn on FRONT1 under the numbers on FRONT2, at a fixed offset on the board.
                GxStaticImage signImg = new GxStaticImage(bgPos, sign, new Vector2(sign.Width, sign.Height), sign.Bounds, GRAPHICS_LAYER.FRONT1, false, new Vector2(-285, -100));
                bgEntity.AddComponent(signImg);

                bgEntity.AddComponent(saying);
            }


            #endregion
            #region score
            // Large white total; its text starts at the incoming score and is advanced by the four
            // counters below.
            GxText boardScore = new GxText(bgPos, GRAPHICS_LAYER.FRONT2, score + "", new Rectangle(100, -100, 344, 85), Color.White, true, false, true, true);
            boardScore.Font = GraphicsEngine.FontNumbers;
            bgEntity.AddComponent(boardScore);

            // Raw statistics are shown in black at 130-pixel row steps (-540, -410, -280) on the
            // board.
            GxText boardSeconds = new GxText(bgPos, GRAPHICS_LAYER.FRONT2, seconds+"", new Rectangle(150, -540, 176, 75), Color.Black, false, false, true, true);
            boardSeconds.Font = GraphicsEngine.FontNumbers;
            bgEntity.AddComponent(boardSeconds);

            // The total is raised before this counter is built, so it counts from score to score +
            // secondsScore; the stages below build their counter first and add afterwards, which
            // gives the same kind of range.
            counterScore += secondsScore;
            // The 4000 passed here also goes to the matching sound cue, so the tick sound plays
            // with the count; later stages use 5500, 7000 and 10000.
            AiTextCounter counterSeconds = new AiTextCounter(boardScore, score, counterScore, secondsScore, 4000);
            bgEntity.AddComponent(counterSeconds);
            // The tick sound is skipped when the stage adds nothing, but the counter is still
            // added.
            if (secondsScore > 0) {
                AudioBackground counterSecondsAudio = new AudioBackground(bgPos, AudioManager.GetCue("ScoreCounter"), 4000, 1000);
                bgEntity.AddComponent(counterSecondsAudio);
            }

            GxText boardBugs = new GxText(bgPos, GRAPHICS_LAYER.FRONT2, bugs + "", new Rectangle(150, -410, 176, 75), Color.Black, false, false, true, true);
            boardBugs.Font = GraphicsEngine.FontNumbers;
            bgEntity.AddComponent(boardBugs);

            // Counts from the total after the seconds stage to that value plus bugsScore.
            AiTextCounter counterBugsScore = new AiTextCounter(boardScore, counterScore, counterScore + bugsScore, bugsScore, 5500);
            bgEntity.AddComponent(counterBugsScore);

            counterScore += bugsScore;
            if (bugsScore > 0) {
                AudioBackground counterBugsScoreAudio = new AudioBackground(bgPos, AudioManager.GetCue("ScoreCounter"), 5500, 1000);
                bgEntity.AddComponent(counterBugsScoreAudio);
            }

            // Displays health divided by 4 using integer division, while the bonus uses raw
            // health: health 9 shows 2 but adds 450.
            GxText boardHealth = new GxText(bgPos, GRAPHICS_LAYER.FRONT2, health/4 + "",new Rectangle(150, -280, 176, 75), Color.Black, false, false, true, true);
            boardHealth.Font = GraphicsEngine.FontNumbers;
            bgEntity.AddComponent(boardHealth);

            AiTextCounter counterHealthScore = new AiTextCounter(boardScore, counterScore, counterScore + healthScore, healthScore, 7000);
            bgEntity.AddComponent(counterHealthScore);

            counterScore += healthScore;
            if (healthScore > 0) {
                AudioBackground counterHealthScoreAudio = new AudioBackground(bgPos, AudioManager.GetCue("ScoreCounter"), 7000, 1000);
                bgEntity.AddComponent(counterHealthScoreAudio);
            }

            GxText boardLevelScore = new GxText(bgPos, GRAPHICS_LAYER.FRONT2, "Level Score:", new Rectangle(20, -180, 200, 40), Color.Black, false, false, true, true);
            boardLevelScore.Font = GraphicsEngine.FontDefaultSmaller;
            bgEntity.AddComponent(boardLevelScore);

            // The cookie stage ends at 10000, when the "+10000" labels beside the earned cookies
            // also fade in.
            AiTextCounter counterLevelScore = new AiTextCounter(boardScore, counterScore, counterScore + cookiesScore, cookiesScore, 10000);
            bgEntity.AddComponent(counterLevelScore);

            counterScore += cookiesScore;
            if (cookiesScore > 0) {
                AudioBackground counterLevelScoreAudio = new AudioBackground(bgPos, AudioManager.GetCue("ScoreCounter"), 10000, 1000);
                bgEntity.AddComponent(counterLevelScoreAudio);
            }

            outList.Add(bgEntity);
            #endregion

            #region button
            // The button enters from x 2726 off the right edge and settles at 2726 - 1765 = 961,
            // about the screen centre, at y 1007.
            Texture2D playButtonTexture = ContentLoader.Load<Texture2D>("Screens/Common/play_button");
            PositionInformationComponent playButtonPos = new PositionInformationComponent();
            playButtonPos.Position = new Vector3(2726, 1007, 0);

            List<Waypoint> buttonFlyIn = new List<Waypoint> {
                    new Waypoint(0, playButtonPos.Position),
                    new Waypoint(750, playButtonPos.Position + new Vector3(-700, -400, 0)),
                    new Waypoint(950, playButtonPos.Position + new Vector3(-1800, 50, 0)),
                    new Waypoint(1150, playButtonPos.Position + new Vector3(-2000, 0, 0)),
                    new Waypoint(950, playButtonPos.Position + new Vector3(-1800, -50, 0)),
                    new Waypoint(1500, playButtonPos.Position + new Vector3(-1765, 0, 0))
                };

            // The exit path starts at the button's rest point and carries it off the left edge to
            // x -274.
            List<Waypoint> buttonFlyOut = new List<Waypoint> {
                    new Waypoint(0, playButtonPos.Position+new Vector3(-1765, 0, 0)),
                    new Waypoint(250, playButtonPos.Position+new Vector3(-2400, -200, 0)),
                    new Waypoint(500, playButtonPos.Position+new Vector3(-3000, 200, 0)),
                };
            
            // The success flag is computed here from status; the list also carries the newly
            // earned cookie count, zone, level and next level for the handler. The 3000 is passed
            // near the fly-in path, and ResultsScreenToCookieScreen is given in the event list
            // alongside the fly-out path.
            Entity buttonContinue = CommonEntityFactory.CreateFlyButton("Continue", playButtonPos, playButtonTexture, ResultsScreenContinueButton, 
                                                    new List<object>{newCookies, zone, level, nextLevel, status == StageCompletionState.Success, heartObtained},
                                                    false, 0, null, 3000, null, buttonFlyIn, 0, new List<int>{ResultsScreenToCookieScreen}, buttonFlyOut);
            outList.Add(buttonContinue);
            #endregion
            #region bonus_cookies
            Entity cookies_entity = new Entity();
            {
                Texture2D cookiesTex = ContentLoader.Load<Texture2D>("Screens/ResultsScreen/cookie");
                Texture2D cookiesPlusTex = ContentLoader.Load<Texture2D>("Screens/ResultsScreen/new");

                // Each entry is a board offset for one cookie row rather than a size; rows are 129
                // pixels apart and sit level with the seconds, bugs and health rows.
                Vector2[] widget_sizes = new Vector2[] {
                    new Vector2(337, -588+cookiesTex.Height/2),
                    new Vector2(337, -459+cookiesTex.Height/2),
                    new Vector2(337, -330+cookiesTex.Height/2)
                };


                // The fourth flag adds a separate "new" badge near the total that fades in at
                // 11500 ms, after the last counter stage has started.
                if (newHighScore[3]) {
                    PositionInformationComponent plusPos = new PositionInformationComponent();
                    plusPos.Position = new Vector3(1920 - 747, 1080 - 365, 0);
                    cookies_entity.AddComponent(plusPos);
                    GxStaticImage plus = new GxStaticImage(bgPos, cookiesPlusTex, new Vector2(cookiesPlusTex.Width, cookiesPlusTex.Height), cookiesPlusTex.Bounds, GRAPHICS_LAYER.FRONT3, false, new Vector2(250, -115));
                    plus.Alpha = 0;
                    cookies_entity.AddComponent(plus);

                    GxLinearFadeIn plus_fade = new GxLinearFadeIn(plus, 11500, 0);
                    cookies_entity.AddComponent(plus_fade);

                    AudioBackground plusAudio = new AudioBackground(bgPos, AudioManager.GetCue("New"), 11500);
                    cookies_entity.AddComponent(plusAudio);
                }


                // Per-row components are built for all three rows, but only those whose flags are
                // set are added to the entity further down.
                GxStaticImage[] cookie_graphics = new GxStaticImage[widget_sizes.Length];
                GxStaticImage[] plus_graphics = new GxStaticImage[widget_sizes.Length];
                GxText[] coin_scores = new GxText[widget_sizes.Length];
                GxShake2[] cookie_shake = new GxShake2[widget_sizes.Length];
                GxLinearFadeIn[] cookie_fade_in = new GxLinearFadeIn[widget_sizes.Length];
                GxLinearFadeIn[] cookie_plus_fade_in = new GxLinearFadeIn[widget_sizes.Length];
                GxLinearFadeIn[] cookie_number_fade_in = new GxLinearFadeIn[widget_sizes.Length];
                AudioBackground[] cookieCountSfx = new AudioBackground[widget_sizes.Length];
                AudioBackground[] plusCountSfx = new AudioBackground[widget_sizes.Length];
                AudioBackground[] cookiePlusScore = new AudioBackground[widget_sizes.Length];

                // Every image and label starts fully transparent, so a row whose fade-in is never
                // added stays hidden.
                for (int i = 0; i < widget_sizes.Length; i++) {
                    cookie_graphics[i] = new GxStaticImage(bgPos, cookiesTex, new Vector2(cookiesTex.Width, cookiesTex.Height), cookiesTex.Bounds, GRAPHICS_LAYER.FRONT2, false, widget_sizes[i]);
                    cookie_graphics[i].Alpha = 0;
                    cookies_entity.AddComponent(cookie_graphics[i]);

                    // Places the badge just right of the cookie with a 5-pixel gap and top-aligned
                    // with it: x = cookie width/2 + badge width/2 + 5 + 337.
                    plus_graphics[i] = new GxStaticImage(bgPos, cookiesPlusTex, new Vector2(cookiesPlusTex.Width, cookiesPlusTex.Height), cookiesPlusTex.Bounds, GRAPHICS_LAYER.FRONT2, false, new Vector2(cookiesTex.Width/2 + cookiesPlusTex.Width/2 + 5 + (int)widget_sizes[i].X, -cookiesTex.Height / 2 + (int)widget_sizes[i].Y));
                    plus_graphics[i].Alpha = 0;
                    cookies_entity.AddComponent(plus_graphics[i]);

                    coin_scores[i] = new GxText(bgPos, GRAPHICS_LAYER.FRONT3, "+" + 10000, new Rectangle((int)widget_sizes[i].X, (int)widget_sizes[i].Y - 10, 130, 75), Color.White, true, false, true, true);
                    coin_scores[i].Font = GraphicsEngine.FontNumbers;
                    coin_scores[i].Alpha = 0;
                    cookies_entity.AddComponent(coin_scores[i]);

                    // The shake box is 4x4 pixels centred on the cookie's offset and is added for
                    // every row, whether the cookie was earned or not.
                    cookie_shake[i] = new GxShake2(cookie_graphics[i], new Rectangle((int)cookie_graphics[i].Offset.X - 2,
                        (int)cookie_graphics[i].Offset.Y - 2, 4, 4), 5000 + i * 1500, 1000);
                    cookie_shake[i].FinishAtStart = true;
                    cookies_entity.AddComponent(cookie_shake[i]);

                    // Row i appears 1500 ms after the previous one: shake at 5000, cookie at 5500,
                    // badge at 6000, plus 1500 per row; for row 2 that is 8000, 8500 and 9000.
                    cookie_fade_in[i] = new GxLinearFadeIn(cookie_graphics[i], 5500 + i * 1500, 0);
                    cookie_fade_in[i].IsSystemComponent = true;
                    cookie_plus_fade_in[i] = new GxLinearFadeIn(plus_graphics[i], 6000 + i * 1500, 0);
                    cookie_plus_fade_in[i].IsSystemComponent = true;
                    // The "+10000" labels come in 250 ms apart from 10000 ms, in step with their
                    // cue below.
                    cookie_number_fade_in[i] = new GxLinearFadeIn(coin_scores[i], 10000 + i * 250, 0);
                    cookie_number_fade_in[i].IsSystemComponent = true;

                    // Each sound uses the same delay as the visual it goes with, so it plays
                    // together with that row's fade.
                    cookiePlusScore[i] = new AudioBackground(bgPos, AudioManager.GetCue("10000"), 10000 + i * 250);
                    plusCountSfx[i] = new AudioBackground(bgPos, AudioManager.GetCue("New"), 6000 + i * 1500);

                    cookieCountSfx[i] = new AudioBackground(bgPos, AudioManager.GetCue("ResultsNewCookie"), 5500 + i * 1500);
                }

                // An earned cookie gets its fade-in, score label, two sounds and a particle burst;
                // the burst times 5500, 7000 and 8500 match the fade times of rows 0 to 2.
                if (cookies[0]) {
                    cookies_entity.AddComponent(cookie_fade_in[0]);
                    cookies_entity.AddComponent(cookie_number_fade_in[0]);
                    cookies_entity.AddComponent(cookiePlusScore[0]);
                    cookies_entity.AddComponent(cookieCountSfx[0]);

                    // Screen x is 960 plus the row offset, since the board rests centred at x 960.
                    TimerParticles ring_timer = new TimerParticles(ParticleEmitterFactory.ResultsScreenCookie, new Vector3(960 + widget_sizes[0].X, 856 + widget_sizes[0].Y - 50, 0), 5500);
                    cookies_entity.AddComponent(ring_timer);
                }
                // The badge is gated by its own flag, separately from the earned flag for that
                // row.
                if (newHighScore[0]) {
                    cookies_entity.AddComponent(cookie_plus_fade_in[0]);
                    cookies_entity.AddComponent(plusCountSfx[0]);
                }

                if (cookies[1]) {
                    cookies_entity.AddComponent(cookie_fade_in[1]);
                    cookies_entity.AddComponent(cookie_number_fade_in[1]);
                    cookies_entity.AddComponent(cookieCountSfx[1]);
                    cookies_entity.AddComponent(cookiePlusScore[1]);

                    TimerParticles ring_timer = new TimerParticles(ParticleEmitterFactory.ResultsScreenCookie, new Vector3(960 + widget_sizes[1].X, 856 + widget_sizes[1].Y - 50, 0), 7000);
                    cookies_entity.AddComponent(ring_timer);
                }
                if (newHighScore[1]) {
                    cookies_entity.AddComponent(cookie_plus_fade_in[1]);
                    cookies_entity.AddComponent(plusCountSfx[1]);
                }

                if (cookies[2]) {
                    cookies_entity.AddComponent(cookie_fade_in[2]);
                    cookies_entity.AddComponent(cookie_number_fade_in[2]);
                    cookies_entity.AddComponent(cookieCountSfx[2]);
                    cookies_entity.AddComponent(cookiePlusScore[2]);

                    TimerParticles ring_timer = new TimerParticles(ParticleEmitterFactory.ResultsScreenCookie, new Vector3(960 + widget_sizes[2].X, 856 + widget_sizes[2].Y - 50, 0), 8500);
                    cookies_entity.AddComponent(ring_timer);
                }
                if (newHighScore[2]) {
                    cookies_entity.AddComponent(cookie_plus_fade_in[2]);
                    cookies_entity.AddComponent(plusCountSfx[2]);
                }
                // All cookie visuals share a single entity, though each component still follows
                // bgPos.
                outList.Add(cookies_entity);
            }
            #endregion


            // The caller is given the entities to register; none of them is added anywhere else
            // here.
            return outList;
        }
    }
}
