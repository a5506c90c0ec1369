/*
 * Builds and drives the in-game HUD: the score and timer box, clock animation, kill count, key
 * icon, hearts, action selector, a red flash on hit, and a minimap shown while paused with a gray
 * overlay that clears where the camera has been. The constructor creates every child image and
 * text, registers them, and then registers itself for EVENTS and SYSTEM messages. UnloadUI
 * unregisters the children, disposes the textures and unregisters the UI. Each frame, Update
 * counts the timer down, moves the shown score and hearts toward their targets, runs the flash and
 * refreshes the minimap at intervals. Inventory must be set before the first Update, because
 * Update reads it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Components.Player;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExterm_v2.Subsystems.Graphics.UI
{
    public class InGameUI : IAiComponent
    {
        /// <summary>
        /// Flash timings in milliseconds, measured from the hit. The flash ramps up over the first
        /// 100 ms, then fades over the next 900 ms and is gone at 1000 ms.
        /// </summary>
        private const int flashFadeIn = 100;
        private const int flashFadeOut = 1000;
        
        private int score = 0;
        private int health = 0;
        private int maxHealth = 0;
        private int millisecondsRemaining = 10 * 1000;
        private List<GameItem> inventory;
        /// <summary>
        /// The values actually drawn. Update moves them toward score and health step by step
        /// instead of jumping.
        /// </summary>
        private int scoreDisplay = 0;
        private int healthDisplay = 0;
        /// <summary>
        /// Heart steps per second: 1000 / 8 gives one health step every 125 ms.
        /// </summary>
        private float heartChangeRate = 8;
        private int heartChangeElapsed = 0;
        private PlayerState playerState;
        private int npcsKilled = 0;
        /// <summary>
        /// One-shot flags. They are never cleared, so the tick sound and the expiry message happen
        /// at most once per instance.
        /// </summary>
        private bool tickTockStarted = false;
        private bool showRedFlash = false;
        private int flashElapsed = 0;
        private bool timeExpiredNotified = false;
        private PositionInformationComponent scoreTimerBoxPos;
        private PositionInformationComponent clockPos;
        private PositionInformationComponent scoreTextPos;
        private PositionInformationComponent timerTextPos;
        private PositionInformationComponent keyPos;
        private PositionInformationComponent shadePos;
        private PositionInformationComponent killTextPos;
        private GxStaticImage scoreTimerBox;
        private GxStaticImage inventoryKey;
        private GxStaticImage blackShade;
        private GxStaticImage redShade;
        private AnAnimation clockAnim;
        private GxText scoreText;
        private GxText timeText;
        private GxText killText;
        private GxUiHealthDisplay hearts;
        private AiUiAnActionSelector action;
        private GxStaticImage miniMap;
        private GxStaticImage playerIcon;
        private GxStaticImage miniMapRevealed;
        private GxStaticImage miniMapBoarder;
        private Texture2D revealed;
        private Texture2D boarder;
        private Texture2D miniMapTex;
        /// <summary>
        /// World-to-minimap scale factors. UpdateMiniMap multiplies world distances by these to get
        /// minimap pixels.
        /// </summary>
        float scaleX;
        float scaleY;
        /// <summary>
        /// The minimap is refreshed only after more than revealInterval ms have built up, not every
        /// frame.
        /// </summary>
        private int revealElapsed;
        private int revealInterval;

        /// <summary>
        /// World coordinates of the minimap's origin, subtracted before scaling.
        /// </summary>
        int xoff;
        int yoff;

        /// <summary>
        /// The UI takes ownership of the miniMap texture, which UnloadUI disposes. minx and miny
        /// become the world origin that maps to minimap pixel (0,0).
        /// </summary>
        public InGameUI(Texture2D miniMap, float scaleX, float scaleY, int minx, int miny)
        {
            this.miniMapTex = miniMap;
            this.scaleX = scaleX;
            this.scaleY = scaleY;
            this.revealElapsed = 0;
            this.revealInterval = 500;
            this.xoff = minx;
            this.yoff = miny;
            IsSystemComponent = true;

            tickTockStarted = false;
            score = 0;
            health = 0;
            millisecondsRemaining = 10 * 1000;

            heartChangeRate = 8;
            heartChangeElapsed = 0;
            scoreDisplay = 0;
            healthDisplay = 0;
            timeExpiredNotified = false;

            // The overlay matches the minimap's size and starts fully opaque gray. UpdateMiniMap
            // turns the pixels under the camera's view transparent, so unvisited areas stay
            // covered.
            revealed = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, miniMap.Width, miniMap.Height);
            
            Color[] c = new Color[revealed.Width * revealed.Height];
            for (int i = 0; i < c.Length; i++)
            {
                c[i] = Color.Gray * 1f;
            }

            revealed.SetData<Color>(c);

            // Create miniMap border
            Texture2D tl = ContentLoader.Load<Texture2D>("Screens/Levels/Pause/boarder_tl");
            Texture2D top = ContentLoader.Load<Texture2D>("Screens/Levels/Pause/boarder_top");
            Texture2D tr = ContentLoader.Load<Texture2D>("Screens/Levels/Pause/boarder_tr");
            Texture2D left = ContentLoader.Load<Texture2D>("Screens/Levels/Pause/boarder_left");
            Texture2D right = ContentLoader.Load<Texture2D>("Screens/Levels/Pause/boarder_right");
            Texture2D bl = ContentLoader.Load<Texture2D>("Screens/Levels/Pause/boarder_bl");
            Texture2D bottom = ContentLoader.Load<Texture2D>("Screens/Levels/Pause/boarder_bottom");
            Texture2D br = ContentLoader.Load<Texture2D>("Screens/Levels/Pause/boarder_br");

            // The border is 34 px larger in each dimension, which leaves 17 px on every side of
            // the map.
            boarder = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, miniMap.Width + 34, miniMap.Height + 34);
            Color[] dat = new Color[boarder.Width * boarder.Height];
            // A freshly allocated Color array is all transparent, so this clears the border before
            // the edges are stamped in.
            boarder.SetData<Color>(dat);

            Color[] data = new Color[top.Width * top.Height];
            top.GetData<Color>(data);
            // Stamps the top-edge image at each x position along row 0. The three loops below do
            // the same for the bottom, left and right edges.
            for (int i = 0; i < boarder.Width; i++)
            {
                boarder.SetData<Color>(0, new Rectangle(i, 0, top.Width, top.Height), data, 0, data.Length);
            }
            data = new Color[bottom.Width * bottom.Height];
            bottom.GetData<Color>(data);
            for (int i = 0; i < boarder.Width; i++)
            {
                boarder.SetData<Color>(0, new Rectangle(i, boarder.Height - bottom.Height, bottom.Width, bottom.Height), data, 0, data.Length);
            }
            data = new Color[left.Width * left.Height];
            left.GetData<Color>(data);
            for (int i = 0; i < boarder.Height; i++)
            {
                boarder.SetData<Color>(0, new Rectangle(0, i, left.Width, left.Height), data, 0, data.Length);
            }
            data = new Color[right.Width * right.Height];
            right.GetData<Color>(data);
            for (int i = 0; i < boarder.Height; i++)
            {
                boarder.SetData<Color>(0, new Rectangle(boarder.Width - right.Width, i, right.Width, right.Height), data, 0, data.Length);
            }

            // The corners are written after the edges, so they overwrite the edge pixels at all
            // four corners.
            data = new Color[tl.Width * tl.Height];
            tl.GetData<Color>(data);
            boarder.SetData<Color>(0, new Rectangle(0, 0, tl.Width, tl.Height), data, 0, data.Length);

             data = new Color[tr.Width * tr.Height];
            tr.GetData<Color>(data);
            boarder.SetData<Color>(0, new Rectangle(boarder.Width - tr.Width, 0, tr.Width, tr.Height), data, 0, data.Length);

             data = new Color[br.Width * br.Height];
            br.GetData<Color>(data);
            boarder.SetData<Color>(0, new Rectangle(boarder.Width - br.Width, boarder.Height - br.Height, br.Width, br.Height), data, 0, data.Length);

            data = new Color[bl.Width * bl.Height];
            bl.GetData<Color>(data);
            boarder.SetData<Color>(0, new Rectangle(0, boarder.Height - bl.Height, bl.Width, bl.Height), data, 0, data.Length);

            PositionInformationComponent posInfo = new PositionInformationComponent();
            // This one position object is shared by the map, overlay, border and player icon, so
            // all four stay aligned and differ only by their offsets.
            posInfo.Position = new Vector3(960-480, 1080-540 + miniMap.Height / 2, 0);
            
            // Layer order is map on OVERLAY2, overlay and border on OVERLAY3, icon on OVERLAY4.
            // All four start hidden and are shown only on PAUSE_GAME.
            this.miniMap = new GxStaticImage(posInfo, miniMap, new Vector2(miniMap.Width, miniMap.Height),miniMap.Bounds, GRAPHICS_LAYER.OVERLAY2);
            this.miniMap.Alpha = 0;
            this.miniMap.Register();

            miniMapRevealed = new GxStaticImage(posInfo, revealed, new Vector2(revealed.Width, revealed.Height), revealed.Bounds, GRAPHICS_LAYER.OVERLAY3);
            miniMapRevealed.Alpha = 0;
            miniMapRevealed.Register();

            // The (0,17) offset equals the 17 px margin added on each side of the border texture.
            miniMapBoarder = new GxStaticImage(posInfo, boarder, new Vector2(boarder.Width, boarder.Height), boarder.Bounds, GRAPHICS_LAYER.OVERLAY3, false,new Vector2(0,17));
            miniMapBoarder.Alpha = 0;
            miniMapBoarder.Register();

            // Create the player icon
            Texture2D playerIconTex = ContentLoader.Load<Texture2D>("Screens/Levels/Pause/player_icon");
            playerIcon = new GxStaticImage(posInfo, playerIconTex, new Vector2(playerIconTex.Width, playerIconTex.Height), playerIconTex.Bounds, GRAPHICS_LAYER.OVERLAY4, false, new Vector2(0));
            playerIcon.Alpha = 0;
            playerIcon.Register();




            //----------Red Flash On Hit---------
            // Load shade textures
            Texture2D fl_border_shade = ContentLoader.Load<Texture2D>("UI/border_shade");
            Texture2D fl_shade = ContentLoader.Load<Texture2D>("UI/full_screen");

            // Shade position information
            shadePos = new PositionInformationComponent();
            shadePos.Position = new Vector3(960, 1080, 0);
            shadePos.Register();

            // Shade images
            blackShade = new GxStaticImage(shadePos, fl_border_shade, new Vector2(1920, 1080), fl_border_shade.Bounds, GRAPHICS_LAYER.OVERLAY1, true);
            blackShade.Register();

            redShade = new GxStaticImage(shadePos, fl_shade, new Vector2(1920, 1080), fl_shade.Bounds, GRAPHICS_LAYER.OVERLAY1, true);
            redShade.Alpha = 0;
            redShade.Register();

            showRedFlash = false;
            flashElapsed = 0;


            //----------HUD--------------
            Texture2D scoreTimerTex = ContentLoader.Load<Texture2D>("UI/score_time_ui_v2");

            scoreTimerBoxPos = new PositionInformationComponent();
            // Anchors the box 50 px from the right edge. The clock, texts and key below are placed
            // by fixed offsets from this position, so moving the box moves them too.
            scoreTimerBoxPos.Position = new Vector3(1920 - (scoreTimerTex.Width / 2) - 50, scoreTimerTex.Height + 50, 0);

            scoreTimerBox = new GxStaticImage(scoreTimerBoxPos, scoreTimerTex, new Vector2(scoreTimerTex.Width, scoreTimerTex.Height), scoreTimerTex.Bounds, GRAPHICS_LAYER.OVERLAY3);
            scoreTimerBox.Register();

            Texture2D clock = ContentLoader.Load<Texture2D>("UI/time_icon_v1");

            clockPos = new PositionInformationComponent();
            clockPos.Position = scoreTimerBoxPos.Position + new Vector3(-33, -85, 0);

            // The clock texture holds 8 frames side by side, each one Width / 8 pixels wide, and
            // the animation loops.
            clockAnim = new AnAnimation(clockPos, clock, new Vector2(clock.Width / 8,clock.Height), 100, 8, true, GRAPHICS_LAYER.OVERLAY4);
            clockAnim.Register();

            scoreTextPos = new PositionInformationComponent();
            scoreTextPos.Position = scoreTimerBoxPos.Position + new Vector3(10, -155, 0);

            scoreText = new GxText(scoreTextPos, GRAPHICS_LAYER.OVERLAY4, scoreDisplay.ToString(), new Rectangle(0, 15, 260, 100), Color.Black, false, false, true, true);
            scoreText.Font = GraphicsEngine.FontNumbers;
            scoreText.Register();

            timerTextPos = new PositionInformationComponent();
            timerTextPos.Position = scoreTimerBoxPos.Position + new Vector3(70, -78, 0);

            // Reads SecondsRemaining at construction, so the text starts at the 10-second default
            // until a caller sets another value.
            timeText = new GxText(timerTextPos, GRAPHICS_LAYER.OVERLAY4, SecondsRemaining.ToString(), new Rectangle(0, 15, 124, 100), Color.White, true, false, true, true);
            timeText.Font = GraphicsEngine.FontNumbers;
            timeText.Register();

            killTextPos = new PositionInformationComponent();
            killTextPos.Position = scoreTimerBoxPos.Position + new Vector3(70, -3, 0);

            killText = new GxText(killTextPos, GRAPHICS_LAYER.OVERLAY4, "0", new Rectangle(0, 15, 124, 100), Color.White, true, false, true, true);
            killText.Font = GraphicsEngine.FontNumbers;
            killText.Register();

            Texture2D keyTex = ContentLoader.Load<Texture2D>("UI/key_ui");
            keyPos = new PositionInformationComponent();
            keyPos.Position = scoreTimerBoxPos.Position + new Vector3(-114, -92, 0);

            inventoryKey = new GxStaticImage(keyPos, keyTex, new Vector2(keyTex.Width, keyTex.Height), keyTex.Bounds, GRAPHICS_LAYER.OVERLAY4);
            // Stays hidden until Update finds GameItem.KEY in the inventory.
            inventoryKey.Alpha = 0f;
            inventoryKey.Register();

            hearts = new GxUiHealthDisplay();
            hearts.Register();

            action = new AiUiAnActionSelector();
            action.Register();

            // Registering last means messages can only arrive after every child field exists.
            Register();
        }

        /// <summary>
        /// After this call the child fields are null. Update, ProcessMessage, MaxHealth and State
        /// must not be used afterward.
        /// </summary>
        public void UnloadUI()
        {
            shadePos.UnRegister();
            shadePos = null;

            miniMap.UnRegister();
            miniMap = null;

            miniMapRevealed.UnRegister();
            miniMapRevealed = null;

            miniMapBoarder.UnRegister();
            miniMapBoarder = null;

            playerIcon.UnRegister();
            playerIcon = null;


            blackShade.UnRegister();
            blackShade = null;

            redShade.UnRegister();
            redShade = null;

            scoreTimerBox.UnRegister();
            scoreTimerBox = null;
            clockAnim.UnRegister();
            clockAnim = null;

            scoreText.UnRegister();
            scoreText = null;

            killText.UnRegister();
            killText = null;
            
            timeText.UnRegister();
            timeText = null;
            
            inventoryKey.UnRegister();
            inventoryKey = null;

            hearts.UnRegister();
            hearts = null;

            action.UnRegister();
            action = null;

            // the textures made for this level
            miniMapTex.Dispose();
            revealed.Dispose();
            boarder.Dispose();

            UnRegister();
        }

        /// <summary>
        /// Reports the camera position as this component's position, so the UI is treated as being
        /// wherever the view is.
        /// </summary>
        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }

        #region Properties
        public int Score
        {
            get { return score; }
            set { score = value; }
        }

        public int Health
        {
            get { return health; }
            set { health = value; }
        }

        /// <summary>
        /// Also pushes the value to the heart display so it can size itself.
        /// </summary>
        public int MaxHealth
        {
            get { return maxHealth; }
            set 
            { 
                maxHealth = value;
                hearts.MaxHealth = value;
            }
        }

        public int NpcsKilled
        {
            get { return npcsKilled; }
            set { npcsKilled = value; }
        }

        /// <summary>
        /// Uses integer division, so 14999 ms reads as 14 and -16 ms reads as 0. The setter takes
        /// whole seconds: 90 becomes 90000 ms.
        /// </summary>
        public int SecondsRemaining
        {
            get { return millisecondsRemaining / 1000; }
            set { this.millisecondsRemaining = value * 1000; }
        }

        /// <summary>
        /// Forwards the state to the action selector so it can show the player's current action.
        /// </summary>
        public PlayerState State
        {
            get { return playerState; }
            set { 
                playerState = value;
                action.State = value;
            }
        }

        public List<GameItem> Inventory
        {
            get { return inventory; }
            set { inventory = value; }
        }
        #endregion

        public override void Update(GameTime time)
        {
            // Only the countdown stops while the AI is paused. Minimap refreshes, the flash and
            // the score and heart animations keep running.
            if (!AIEngine.Paused)
            {
                millisecondsRemaining -= time.ElapsedGameTime.Milliseconds;
            }
            revealElapsed += time.ElapsedGameTime.Milliseconds;
            if (revealElapsed > revealInterval)
                UpdateMiniMap();

            timeText.Text = SecondsRemaining.ToString();

            // Example: at flashElapsed 50 the alpha is 0.5; at 550 it is 1 - 450/900 = 0.5; at
            // 1000 or more the flash ends. Elapsed time is added after the alpha is set, so the
            // first frame draws alpha 0.
            if (showRedFlash)
            {
                if (flashElapsed < flashFadeIn)
                {
                    redShade.Alpha = (float)flashElapsed / flashFadeIn;
                }
                else if (flashElapsed < flashFadeOut)
                {
                    redShade.Alpha = 1 - (float)(flashElapsed - flashFadeIn) / (flashFadeOut - flashFadeIn); 
                }
                else
                {
                    redShade.Alpha = 0;
                    showRedFlash = false;
                }

                flashElapsed += time.ElapsedGameTime.Milliseconds;
            }

            // Runs after the time text is set. A negative remainder still shows as 0 because
            // integer division truncates toward zero.
            UpdateTimer();
            
            if (inventory.Contains(GameItem.KEY))
            {
                inventoryKey.Alpha = 1;
            }
            else
            {
                inventoryKey.Alpha = 0;
            }

            // The shown score climbs 5 per frame and snaps on the last step: 0, 5, 10, 12 for a
            // score of 12. If the score drops below the shown value, the display does not change.
            if (scoreDisplay + 5 < score)
            {
                scoreDisplay += 5;
            }
            else if(scoreDisplay < score)
            {
                scoreDisplay = score;
            }
            
            scoreText.Text = scoreDisplay.ToString();

            killText.Text = NpcsKilled.ToString();

            heartChangeElapsed += time.ElapsedGameTime.Milliseconds;
            // 1000 / 8.0 gives 125 ms. The counter resets to 0 rather than keeping the leftover
            // time, so steps can drift a little later than every 125 ms. Each step moves the shown
            // health one unit toward health and plays the same sound whether it rises or falls.
            if (heartChangeElapsed >= 1000 / heartChangeRate)
            {
                heartChangeElapsed = 0;
                if (healthDisplay > health)
                {
                    healthDisplay = healthDisplay - 1;

                    // play sound effect
                    AudioManager.PlaySound("QuarterHeartRefil");
                }
                else if (healthDisplay < health)
                {
                    healthDisplay = healthDisplay + 1;

                    // play sound effect
                    AudioManager.PlaySound("QuarterHeartRefil");
                }
            }
            hearts.Health = healthDisplay;
        }

        /// <summary>
        /// At zero or below, clamps the timer to 0 and posts TIME_EXPIRED_SEQUENCE once. Otherwise,
        /// the first time 15 s or less remain, it starts the tick sound.
        /// </summary>
        private void UpdateTimer()
        {
            // Because this branch is checked first, time that drops straight from above 15 s to 0
            // never starts the tick sound.
            if (millisecondsRemaining <= 0)
            {
                millisecondsRemaining = 0;

                if (!timeExpiredNotified)
                {
                    timeExpiredNotified = true;

                    IMessage expired = new IMessage(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.TIME_EXPIRED_SEQUENCE);
                    GameController.GameController.AddMessage(expired);
                }
            }
            else if (millisecondsRemaining <= 15000 && !tickTockStarted) //15s
            {
                tickTockStarted = true;

                // start tick tock
                Entity tickTock = new Entity();
                MESSAGE_TYPE[] messSet = { MESSAGE_TYPE.LEVEL_COMPLETE, MESSAGE_TYPE.PLAYER_DEAD, MESSAGE_TYPE.TIME_EXPIRED };
                AudioBackgroundTerminateOnEvent ticksound = new AudioBackgroundTerminateOnEvent(GraphicsEngine.camera.posInfo, AudioManager.GetCue("TimeRunningOut"), MESSAGE_GROUP.EVENTS, messSet);
                tickTock.AddComponent(ticksound);
                ScreenManager.currentScreen.AddEntity(tickTock);
            }
        }

        /// <summary>
        /// Places the player icon on the minimap and clears the overlay under the current 1920x1080
        /// view around the camera. It reads the whole overlay, edits it and writes it back.
        /// </summary>
        private void UpdateMiniMap()
        {
            revealElapsed = 0;
            // The icon offset is the camera's scaled world position relative to the origin, plus
            // 32 px down. It is then shifted by half the overlay's width and its full height to be
            // relative to the shared position.
            playerIcon.Offset = new Vector2((GraphicsEngine.camera.Position.X - xoff) * scaleX, (GraphicsEngine.camera.Position.Y - yoff) * scaleY + 32 );
            playerIcon.Offset -= new Vector2(revealed.Width/2, revealed.Height);


            int x1, x2, y1, y2;
            // Example: with scale 0.05 and origin 0, a camera at X 2000 gives x1 = 1040 * 0.05 =
            // 52 and x2 = 2960 * 0.05 = 148.
            x1 = (int)((GraphicsEngine.camera.Position.X-960 - xoff) * scaleX);
            y1 = (int)((GraphicsEngine.camera.Position.Y-540 - yoff) * scaleY);
            

            // Clamped so the loop stays inside the overlay's pixel array when the view reaches
            // past the map's top or left.
            if (x1 < 0)
                x1 = 0;
            if (y1 < 0)
                y1 = 0;

            x2 = (int)((GraphicsEngine.camera.Position.X + 960 - xoff) * scaleX);
            y2= (int)((GraphicsEngine.camera.Position.Y + 540 - yoff) * scaleY);

            if (x2 > revealed.Width)
                x2 = revealed.Width;
            if (y2 > revealed.Height)
                y2 = revealed.Height;

            Color[] data = new Color[revealed.Width * revealed.Height];
            revealed.GetData<Color>(data);
            for (int i = y1; i < y2; i++)
            {
                for (int j = x1; j < x2; j++)
                {
                    // Gray times 0 is fully transparent, which uncovers this pixel of the map for
                    // good.
                    data[i * revealed.Width + j] = Color.Gray * 0f;
                }
            }
            revealed.SetData<Color>(data);
        }

        /// <summary>
        /// Subscribes to EVENTS for PLAYER_HIT and to SYSTEM for pause and resume.
        /// </summary>
        public override void Register()
        {
            base.Register();
            GameController.GameController.RegisterComponent(this, MESSAGE_GROUP.EVENTS);
            GameController.GameController.RegisterComponent(this, MESSAGE_GROUP.SYSTEM);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Group == MESSAGE_GROUP.EVENTS && message.Type == MESSAGE_TYPE.PLAYER_HIT)
            {
                // A new hit restarts the flash from zero, even in the middle of a flash.
                flashElapsed = 0;
                showRedFlash = true;
            }
            if (message.Group == MESSAGE_GROUP.SYSTEM)
            {
                // The minimap layers are visible only while the game is paused.
                if (message.Type == MESSAGE_TYPE.RESUME_GAME)
                {
                    miniMapRevealed.Alpha = 0;
                    miniMap.Alpha = 0;
                    miniMapBoarder.Alpha = 0;
                    playerIcon.Alpha = 0;
                }
                else if (message.Type == MESSAGE_TYPE.PAUSE_GAME)
                {
                    miniMapRevealed.Alpha = 1;
                    miniMap.Alpha = 1;
                    miniMapBoarder.Alpha = 1;
                    playerIcon.Alpha = 1;
                }
            }
        }
    }
}
