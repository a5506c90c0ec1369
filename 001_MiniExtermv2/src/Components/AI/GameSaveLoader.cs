/*
 * Drives one profile slot on the profile select screen, from loading its save to acting on the
 * player's choice. The component is registered for SYSTEM messages. When the storage container is
 * retrieved, it spawns an entity with an async loader that runs GameSaveUtilities.LoadProfile with
 * this component as its parameter and then posts a MsgProfileLoadDone carrying the slot number.
 * Once the matching done message arrives, the next Update builds the slot's UI once. A null Data
 * gets a "New Game" button; otherwise it shows a summary with start and delete buttons. The button
 * callbacks start a new game, load the profile into PlayerProgressState, or delete it and rebuild
 * the slot as "New Game".
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.State;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Utilities;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Graphics;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.GameController.Messages;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Components.Triggers;
#endregion

namespace MiniExterm_v2.Components.AI
{
    /// <summary>
    /// Loads a save profile and shows either its summary or a new game option
    /// </summary>
    public class GameSaveLoader : IAiComponent
    {
        /// <summary>
        /// Owning entity; every text, image, fade and button created here is added to it, and
        /// DeleteGameFunction unloads and refills it.
        /// </summary>
        private Entity entity;

        /// <summary>
        /// Slot number, passed into the profile-load-done message and compared on arrival so each
        /// slot reacts only to its own load.
        /// </summary>
        public int SaveNum;
        /// <summary>
        /// Profile contents read by Update after loading finishes; null is treated as an empty slot
        /// and produces the "New Game" option.
        /// </summary>
        public SaveData Data;
        /// <summary>
        /// Set only by a PROFILE_LOAD_DONE message whose SaveNum matches this slot; until then
        /// Update does nothing.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// Guards Update so the UI is built exactly once; without it every frame after loading
        /// would add another full set of components.
        /// </summary>
        private bool entityFilled;

        public bool SaveFound { get; set; }

        /// <summary>
        /// Shared position component handed to every graphic and button built here, so they are all
        /// placed relative to it.
        /// </summary>
        private PositionInformationComponent posInfo;

        /// <summary>
        /// Constructor
        /// </summary>
        public GameSaveLoader(Entity entity, PositionInformationComponent posInfo, int saveNum)
            : base(true)
        {
            this.entity = entity;
            this.SaveNum = saveNum;
            this.loaded = false;

            this.entityFilled = false;

            this.posInfo = posInfo;

            this.SaveFound = false;
        }

        public override void Register()
        {
            base.Register();
            // Joining the SYSTEM group is what lets ProcessMessage receive the storage-retrieved
            // and profile-load-done messages.
            GameController.RegisterComponent(this, MESSAGE_GROUP.SYSTEM);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            // Removes the component from the controller so messages stop arriving once it is
            // unregistered.
            GameController.UnRegister(this);
        }

        /// <summary>
        /// Update function called once per frame
        /// </summary>
        public override void Update(GameTime time)
        {
            // True on the first frame after this slot's load finished; entityFilled is set first
            // so the branch never repeats.
            if (loaded && !entityFilled)
            {
                entityFilled = true;
                if (Data != null)
                {
                    ShowSaveData();
                }
                else
                {
                    // Passing true delays the New Game fade by 2500 ms, the same delay
                    // ShowSaveData uses, so empty and filled slots appear together.
                    ShowNewGame(true);
                    return;
                }
            }
        }

        private void ShowNewGame(bool delay)
        {
            GxText newGameText = new GxText(posInfo, GRAPHICS_LAYER.FRONT3, "New Game", new Rectangle(0, -230, 290, 100), Color.White, true, false, true, true);
            newGameText.Alpha = 0f;
            entity.AddComponent(newGameText);
            // Starts transparent (Alpha 0) and fades in over 500 ms after the delay: 2500 ms on
            // first display, 0 when rebuilt right after a delete.
            GxLinearFadeIn fadeInNewGameText = new GxLinearFadeIn(newGameText, delay ? 2500 : 0, 500d);
            entity.AddComponent(fadeInNewGameText);

            Vector2 locationOffset = new Vector2(0f, -60f);
            // Forward press on this area calls NewGameFunction with no parameters, playing
            // "ButtonPressForward".
            InButtonPressFunction startNewGame = new InButtonPressFunction(posInfo, new Vector2(400, 500), locationOffset,
                NewGameFunction, null, "ButtonPressForward");
            startNewGame.DisableOnEvent = true;
            startNewGame.Duration = 3000;
            // The button is disabled on either listed event; EVENT_NEW_OR_LOAD is also the event
            // the slot's rebuilt entity is deleted on in DeleteGameFunction.
            startNewGame.EventIds.Add(GameEng.EVENT_NEW_OR_LOAD);
            startNewGame.EventIds.Add(GameEng.EVENT_1_UNIQUENESS);
            entity.AddComponent(startNewGame);
            // EVENT_TRIGGER_CHANGED is posted by both NewGameFunction and LoadGameFunction, so
            // picking any slot removes this slot's entity.
            DeleteOnEvent deleteOnScore = new DeleteOnEvent(entity, GameEng.EVENT_TRIGGER_CHANGED);
            entity.AddComponent(deleteOnScore);
        }

        private void ShowSaveData()
        {
            // Shared fade delay for every summary element and also the Duration of both buttons.
            int stateFadeDuration = 2500;

            // Later checks overwrite earlier ones, so the last unlocked zone in the order
            // LivingRoom, Bedroom, Kitchen, Bathroom, Garden, Garage wins; e.g. LivingRoom and
            // Kitchen unlocked, Bedroom locked gives Kitchen. Requires at least one unlocked zone,
            // since latestZoneSave is dereferenced below.
            ZoneSaveInfo latestZoneSave = null;
            int latestLevel = 1;
            if (Data.LivingRoom.State == ZoneStatus.UNLOCKED)
            {
                latestZoneSave = Data.LivingRoom;
            }
            if (Data.Bedroom.State == ZoneStatus.UNLOCKED)
            {
                latestZoneSave = Data.Bedroom;
            }
            if (Data.Kitchen.State == ZoneStatus.UNLOCKED)
            {
                latestZoneSave = Data.Kitchen;
            }
            if (Data.Bathroom.State == ZoneStatus.UNLOCKED)
            {
                latestZoneSave = Data.Bathroom;
            }
            if (Data.Garden.State == ZoneStatus.UNLOCKED)
            {
                latestZoneSave = Data.Garden;
            }
            if (Data.Garage.State == ZoneStatus.UNLOCKED)
            {
                latestZoneSave = Data.Garage;
            }
            // Keeps the 1-based number of the last unlocked level: levels 0 and 1 unlocked and 2
            // locked gives 2; stays 1 if none is unlocked.
            for(int i = 0; i < latestZoneSave.Levels.Count(); i++)
            {
                if(latestZoneSave.Levels[i].State == LevelStatus.UNLOCKED)
                {
                    latestLevel = i + 1;
                }
            }

            // Zone name at the top of the panel; the level number sits 50 units lower.
            GxText zoneNameText = new GxText(posInfo, GRAPHICS_LAYER.FRONT3, latestZoneSave.Name, new Rectangle(0, -405, 300, 80), Color.Black, false, false, true, true);
            zoneNameText.Alpha = 0f;
            entity.AddComponent(zoneNameText);
            GxLinearFadeIn fadeInZoneText = new GxLinearFadeIn(zoneNameText, stateFadeDuration, 500d);
            entity.AddComponent(fadeInZoneText);

            GxText levelText = new GxText(posInfo, GRAPHICS_LAYER.FRONT3, latestLevel.ToString(), new Rectangle(0, -355, 300, 80), Color.Black, false, false, true, true);
            levelText.Alpha = 0f;
            // Numeric values use the numbers font; titles and names keep the default font.
            levelText.Font = GraphicsEngine.FontNumbers;
            entity.AddComponent(levelText);
            GxLinearFadeIn fadeInLevelText = new GxLinearFadeIn(levelText, stateFadeDuration, 500d);
            entity.AddComponent(fadeInLevelText);

            // Background panel on FRONT2, one layer behind the FRONT3 texts and icons drawn over
            // it.
            Texture2D profileScreenUi = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/profileinfo_ui");
            GxStaticImage profileScreenUiImage = new GxStaticImage(posInfo, profileScreenUi, new Vector2(profileScreenUi.Width, profileScreenUi.Height),
                profileScreenUi.Bounds, GRAPHICS_LAYER.FRONT2, false, new Vector2(0f, -90f));
            profileScreenUiImage.Alpha = 0f;
            entity.AddComponent(profileScreenUiImage);
            GxLinearFadeIn fadeInProfileScreenUi = new GxLinearFadeIn(profileScreenUiImage, stateFadeDuration, 500d);
            entity.AddComponent(fadeInProfileScreenUi);

            GxText scoreTitleText = new GxText(posInfo, GRAPHICS_LAYER.FRONT3, "Score", new Rectangle(-110, -352, 80, 17), Color.Black, false, false, true, true);
            scoreTitleText.Alpha = 0f;
            entity.AddComponent(scoreTitleText);
            GxLinearFadeIn fadeInScoreTitle = new GxLinearFadeIn(scoreTitleText, stateFadeDuration, 500d);
            entity.AddComponent(fadeInScoreTitle);

            // Score and cookie totals are computed from the whole profile, not just the latest
            // zone.
            int score = Data.TotalScore();
            GxText scoreText = new GxText(posInfo, GRAPHICS_LAYER.FRONT3, score.ToString(), new Rectangle(0, -290, 296, 75), Color.Black, false, false, true, true);
            scoreText.Alpha = 0f;
            scoreText.Font = GraphicsEngine.FontNumbers;
            entity.AddComponent(scoreText);
            GxLinearFadeIn fadeInScore = new GxLinearFadeIn(scoreText, stateFadeDuration, 500d);
            entity.AddComponent(fadeInScore);

            int cookies = Data.TotalCookies();
            GxText cookiesText = new GxText(posInfo, GRAPHICS_LAYER.FRONT3, cookies.ToString(), new Rectangle(50, -215, 134, 75), Color.Black, false, false, true, true);
            cookiesText.Alpha = 0f;
            cookiesText.Font = GraphicsEngine.FontNumbers;
            entity.AddComponent(cookiesText);
            GxLinearFadeIn fadeInCookies = new GxLinearFadeIn(cookiesText, stateFadeDuration, 500d);
            entity.AddComponent(fadeInCookies);

            // Icons form a grid with columns at x -58, -1, 56 and rows at y -151, -94; the glove
            // always fills the first cell and the others appear only when enabled.
            Texture2D gloveIcon = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/glove_icon");
            GxStaticImage gloveIconImage = new GxStaticImage(posInfo, gloveIcon, new Vector2(gloveIcon.Width, gloveIcon.Height),
                gloveIcon.Bounds, GRAPHICS_LAYER.FRONT3, false, new Vector2(-58f, -151f));
            gloveIconImage.Alpha = 0f;
            entity.AddComponent(gloveIconImage);
            GxLinearFadeIn fadeInGlove = new GxLinearFadeIn(gloveIconImage, stateFadeDuration, 500d);
            entity.AddComponent(fadeInGlove);

            if (Data.SwatEnabled)
            {
                Texture2D swatterIcon = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/swatter_icon");
                GxStaticImage swatterIconImage = new GxStaticImage(posInfo, swatterIcon, new Vector2(swatterIcon.Width, swatterIcon.Height),
                    swatterIcon.Bounds, GRAPHICS_LAYER.FRONT3, false, new Vector2(-1f, -151f));
                swatterIconImage.Alpha = 0f;
                entity.AddComponent(swatterIconImage);
                GxLinearFadeIn fadeInSwatter = new GxLinearFadeIn(swatterIconImage, stateFadeDuration, 500d);
                entity.AddComponent(fadeInSwatter);
            }

            if (Data.BombEnabled)
            {
                Texture2D bombIcon = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/bomb_icon");
                GxStaticImage bombIconImage = new GxStaticImage(posInfo, bombIcon, new Vector2(bombIcon.Width, bombIcon.Height),
                    bombIcon.Bounds, GRAPHICS_LAYER.FRONT3, false, new Vector2(56f, -151f));
                bombIconImage.Alpha = 0f;
                entity.AddComponent(bombIconImage);
                GxLinearFadeIn fadeInBomb = new GxLinearFadeIn(bombIconImage, stateFadeDuration, 500d);
                entity.AddComponent(fadeInBomb);
            }

            if (Data.SprayEnabled)
            {
                Texture2D sprayIcon = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/spray_icon");
                GxStaticImage sprayIconImage = new GxStaticImage(posInfo, sprayIcon, new Vector2(sprayIcon.Width, sprayIcon.Height),
                    sprayIcon.Bounds, GRAPHICS_LAYER.FRONT3, false, new Vector2(-58f, -94f));
                sprayIconImage.Alpha = 0f;
                entity.AddComponent(sprayIconImage);
                GxLinearFadeIn fadeInSpray = new GxLinearFadeIn(sprayIconImage, stateFadeDuration, 500d);
                entity.AddComponent(fadeInSpray);
            }

            if (Data.BaitEnabled)
            {
                Texture2D baitIcon = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/bait_icon");
                GxStaticImage baitIconImage = new GxStaticImage(posInfo, baitIcon, new Vector2(baitIcon.Width, baitIcon.Height),
                    baitIcon.Bounds, GRAPHICS_LAYER.FRONT3, false, new Vector2(-1f, -94f));
                baitIconImage.Alpha = 0f;
                entity.AddComponent(baitIconImage);
                GxLinearFadeIn fadeInBait = new GxLinearFadeIn(baitIconImage, stateFadeDuration, 500d);
                entity.AddComponent(fadeInBait);
            }

            // Start and delete buttons share the same area and offset; deleteGame differs by
            // AcceptAlternate, which DeleteGameFunction later turns off by clearing
            // AlternateCursorInput.
            Vector2 locationOffset = new Vector2(0f, -60f);
            InButtonPressFunction startGame = new InButtonPressFunction(posInfo, 
                new Vector2(400, 500), 
                locationOffset,
                LoadGameFunction, null, "ButtonPressForward");
            startGame.DisableOnEvent = true;
            startGame.Duration = stateFadeDuration;
            startGame.EventIds.Add(GameEng.EVENT_1_UNIQUENESS);
            entity.AddComponent(startGame);

            InButtonPressFunction deleteGame = new InButtonPressFunction(posInfo,
                new Vector2(400, 500),
                locationOffset,
                DeleteGameFunction, null, "ButtonPressForward");
            deleteGame.DisableOnEvent = true;
            deleteGame.Duration = stateFadeDuration;
            deleteGame.EventIds.Add(GameEng.EVENT_1_UNIQUENESS);
            deleteGame.AcceptAlternate = true;
            entity.AddComponent(deleteGame);

            // Delete marker on OVERLAY1, hidden at first; it fades in over 250 ms on
            // EVENT_CANCEL_PRESSED and out on EVENT_ACTIVATE_PRESSED, which DeleteGameFunction
            // posts after deleting.
            Texture2D deleteX = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/delete_x");
            GxStaticImage deleteXImage = new GxStaticImage(posInfo, deleteX, new Vector2(deleteX.Width, deleteX.Height),
                deleteX.Bounds, GRAPHICS_LAYER.OVERLAY1, false, new Vector2(0f, -120f));
            deleteXImage.Alpha = 0f;
            entity.AddComponent(deleteXImage);
            GxLinearFadeInOnEvent fadeInDelete = new GxLinearFadeInOnEvent(GameEng.EVENT_CANCEL_PRESSED, deleteXImage, 0d, 250d);
            entity.AddComponent(fadeInDelete);
            GxLinearFadeOutOnEvent fadeOutDelete = new GxLinearFadeOutOnEvent(GameEng.EVENT_ACTIVATE_PRESSED, deleteXImage, 0d, 250d);
            entity.AddComponent(fadeOutDelete);

            // Same removal rule as the New Game layout, so a chosen profile clears this summary
            // too.
            DeleteOnEvent deleteOnScore = new DeleteOnEvent(entity, GameEng.EVENT_TRIGGER_CHANGED);
            entity.AddComponent(deleteOnScore);
        }

        public override Vector3 GetPosition()
        {
            // Reports the camera position as this component's position rather than anything stored
            // on the entity.
            return GraphicsEngine.camera.Position;
        }


        /// <summary>
        /// Handles storage retrieval and profile load messages for this save slot.
        /// </summary>
        /// <param name="message">The message object being processed.</param>
        public override void ProcessMessage(IMessage message)
        {
            if (message.Group == MESSAGE_GROUP.SYSTEM)
            {
                if (message.Type == MESSAGE_TYPE.STORAGE_CONTAINER_RETRIEVED)
                {
                    // Loading runs on its own entity added to the current screen, so reading the
                    // profile does not happen inside this message handler.
                    Entity loadGame = new Entity();
                    // Create object that will asynchronously read the profile
                    AsyncDataLoader dataLoader = new AsyncDataLoader(GameSaveUtilities.LoadProfile, new List<object>() { this }, new MsgProfileLoadDone(this.SaveNum));
                    loadGame.AddComponent(dataLoader);
                    ScreenManager.currentScreen.AddEntity(loadGame);
                }
                else if(message.Type == MESSAGE_TYPE.PROFILE_LOAD_DONE)
                {
                    // All slots receive every load-done message; comparing SaveNum makes only the
                    // slot that was loaded mark itself ready.
                    if((message as MsgProfileLoadDone).SaveNum == this.SaveNum)
                    {
                        this.loaded = true;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: Reset clears progress first, then profileNumber is set so the reset
        /// cannot overwrite it, then SaveProfile runs with that state.
        /// </summary>
        public void NewGameFunction(IList<object> param)
        {
            MsgCursorSwitch newMessage = new MsgCursorSwitch(false);
            GameController.AddMessage(newMessage);
            PlayerProgressState.Reset();
            PlayerProgressState.profileNumber = this.SaveNum;
            // REFRESH THE SAVE DATA
            GameSaveUtilities.SaveProfile();
            Entity loadNewGame = new Entity();
            // The cutscene screen change fires after 1500 ms, while the black fade (750, 500) runs
            // meanwhile.
            TimerChangeScreen fadeToNewLevel = new TimerChangeScreen(new CutScene(CUTSCENE.NEW_GAME), 1500d);
            loadNewGame.AddComponent(fadeToNewLevel);
            ScreenManager.currentScreen.AddEntity(loadNewGame);
            ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColor(750, 500, Color.Black));
            ScreenFactory.SkyBgCreated = false;
            // Posting this event fires the DeleteOnEvent components, removing the profile slot
            // entities.
            TriggerEventMessage profileSelected = new TriggerEventMessage(GameEng.EVENT_TRIGGER_CHANGED);
            GameController.AddMessage(profileSelected);
            ScreenManager.ClearAllListsAndEntities = true;
        }

        public void LoadGameFunction(IList<object> param)
        {
            MsgCursorSwitch newMessage = new MsgCursorSwitch(false);
            GameController.AddMessage(newMessage);
            PlayerProgressState.profileNumber = this.SaveNum;
            // The loaded Data and slot number become the current progress state before the zone
            // select screen opens 1000 ms later.
            PlayerProgressState.SetState(this.Data, this.SaveNum);
            Entity loadGame = new Entity();
            TimerChangeScreen fadeToZoneSelect = new TimerChangeScreen(new ZoneSelectScreen(null), 1000d);
            loadGame.AddComponent(fadeToZoneSelect);
            ScreenManager.currentScreen.AddEntity(loadGame);
            // Same trigger as a new game, so all slot entities are removed once a profile is
            // loaded.
            TriggerEventMessage profileSelected = new TriggerEventMessage(GameEng.EVENT_TRIGGER_CHANGED);
            GameController.AddMessage(profileSelected);
        }

        public void DeleteGameFunction(IList<object> param)
        {
            // After deleting, Unload empties the entity and posInfo is added back so the New Game
            // text and button built next keep their position component.
            GameSaveUtilities.DeleteProfile(this.SaveNum);
            entity.Unload();
            entity.AddComponent(posInfo);
            // No fade delay here, so the New Game option appears as soon as the summary is gone.
            ShowNewGame(false);
            DeleteOnEvent deleteOnChanged = new DeleteOnEvent(entity, GameEng.EVENT_NEW_OR_LOAD);
            entity.AddComponent(deleteOnChanged);
            // Posting EVENT_ACTIVATE_PRESSED fades the delete marker back out, as set up in
            // ShowSaveData.
            TriggerEventMessage profileSelected = new TriggerEventMessage(GameEng.EVENT_ACTIVATE_PRESSED);
            GameController.AddMessage(profileSelected);
            // Exit alternate mode
            InputEngine.AlternateCursorInput = false;
        }
    }
}
