/*
 * Builds the on-screen panel for one save slot. Two conditions must both be met, in either order,
 * before anything is shown: a SYSTEM storage-retrieved message, which loads the profile for
 * saveNum, and a trigger event with this component's eventId. The next Update then builds, once,
 * either a summary of the saved profile or a "New Game" prompt as components on the shared entity.
 * Button components call NewGameFunction, LoadGameFunction or DeleteGameFunction. The first two
 * set the player progress state and queue a screen change behind a fade to black. The delete
 * function removes the profile and rebuilds the slot as a new-game prompt.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Utilities;
using MiniExterm_v2.Entities;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExterm_v2.Components.AI {
    public class GameSaveLoaderOnEvent : IAiComponent {
        Entity entity;
        int saveNum;
        /// <summary>
        /// Null after loading is read by Update as an empty slot, which leads to the new-game
        /// prompt.
        /// </summary>
        public SaveData Data;
        /// <summary>
        /// Set only when the storage-retrieved message arrives; until then Update does nothing.
        /// </summary>
        bool loaded;
        private PositionInformationComponent posInfo;
        /// <summary>
        /// Never cleared, so the panel is built at most once per component.
        /// </summary>
        private bool entityFilled;
        private int eventId;
        /// <summary>
        /// Set by a matching trigger event; Update needs it together with loaded.
        /// </summary>
        private bool triggered;

        /// <summary>
        /// eventId is the trigger that reveals this slot; saveNum is the profile slot used for
        /// loading, saving and deleting.
        /// </summary>
        public GameSaveLoaderOnEvent(int eventId, Entity entity, PositionInformationComponent posInfo, int saveNum) : base(true) {
            this.entity = entity;
            this.saveNum = saveNum;
            this.loaded = false;
            this.entityFilled = false;
            this.posInfo = posInfo;
            this.triggered = false;
            this.eventId = eventId;
        }

        /// <summary>
        /// Both groups are needed: SYSTEM carries the storage retrieval and TRIGGERS carries the
        /// reveal event; missing either leaves the slot blank.
        /// </summary>
        public override void Register() {
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.SYSTEM);
            GameController.RegisterComponent(this, MESSAGE_GROUP.TRIGGERS);
        }

        public override void UnRegister() {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void Update(GameTime time) {
            if (!this.triggered) return;
            if (!this.loaded) return;

            if (!entityFilled) {
                this.entityFilled = true;
                // Clearing triggered has no further effect, since entityFilled already blocks
                // another build.
                this.triggered = false;

                if (this.Data != null) {
                    ShowSaveData();
                } else {
                    ShowNewGame(true);
                }
            }
        }

        /// <summary>
        /// delay is true for the first reveal, so the fade waits 4500 ms like the summary's
        /// elements. It is false after a delete, so the prompt fades in at once.
        /// </summary>
        private void ShowNewGame(bool delay) {
            GxText newGame = new GxText(posInfo, MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.FRONT3, "New Game",
                                        new Rectangle(0, -230, 290, 100), Color.White, true, false, true, true);

            // Starts invisible; the fade component added next raises the alpha.
            newGame.Alpha = 0.0f;
            entity.AddComponent(newGame);

            GxLinearFadeIn newGameFade = new GxLinearFadeIn(newGame, delay ? 4500 : 0, 500.0);
            entity.AddComponent(newGameFade);

            Vector2 offset = new Vector2(0, -60);

            // The button takes the same area and offset as the load and delete buttons. It is
            // given both EVENT_NEW_OR_LOAD and EVENT_1_UNIQUENESS, with DisableOnEvent set.
            InButtonPressFunction newGamePressFunc = new InButtonPressFunction(posInfo, new Vector2(400, 500), offset,
                                                                               NewGameFunction, null, "ButtonPressForward");
            newGamePressFunc.DisableOnEvent = true;
            newGamePressFunc.Duration = 5000;
            newGamePressFunc.EventIds.Add(GameEng.EVENT_NEW_OR_LOAD);
            newGamePressFunc.EventIds.Add(GameEng.EVENT_1_UNIQUENESS);

            entity.AddComponent(newGamePressFunc);
        }

        /// <summary>
        /// Every element starts at alpha 0 and shares the same fade value, so the whole summary
        /// appears together. The background, score label, score, cookie count and glove icon are
        /// always shown; each tool icon is shown only when its flag in Data is set.
        /// </summary>
        private void ShowSaveData() {
            // Shared fade value for every element in the summary; it matches the delayed new-game
            // prompt's 4500.
            int fade = 4500;

            // Back
            Texture2D backTex = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/profileinfo_ui");
            GxStaticImage back = new GxStaticImage(posInfo, backTex, new Vector2(backTex.Width, backTex.Height),
                                                   backTex.Bounds, MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.FRONT2, false, new Vector2(0, -90));
            back.Alpha = 0.0f;
            entity.AddComponent(back);
            GxLinearFadeIn backFade = new GxLinearFadeIn(back, fade, 500.0);
            entity.AddComponent(backFade);

            // Score
            GxText textScore = new GxText(posInfo, MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.FRONT3, "Score",
                                          new Rectangle(-110, -352, 80, 17), Color.Black, false, false, true, true);
            textScore.Alpha = 0.0f;
            entity.AddComponent(textScore);
            GxLinearFadeIn textFade1 = new GxLinearFadeIn(textScore, fade, 500.0);
            entity.AddComponent(textFade1);

            // Data is non-null here because Update calls this only in that case.
            int totalScore = this.Data.TotalScore();

            GxText score = new GxText(posInfo, MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.FRONT3, totalScore.ToString(),
                                          new Rectangle(0, -300, 296, 47), Color.Black, false, false, true, true);
            score.Alpha = 0.0f;
            entity.AddComponent(score);
            GxLinearFadeIn textFade2 = new GxLinearFadeIn(score, fade, 500.0);
            entity.AddComponent(textFade2);

            // Cookies
            int totalCookies = this.Data.TotalCookies();

            GxText cookieCount = new GxText(posInfo, MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.FRONT3, totalCookies.ToString(),
                                            new Rectangle(50, -225, 134, 47), Color.Black, false, false, true, true);
            cookieCount.Alpha = 0.0f;
            entity.AddComponent(cookieCount);
            GxLinearFadeIn textFade3 = new GxLinearFadeIn(cookieCount, fade, 500.0);
            entity.AddComponent(textFade3);

            // Gloves
            Texture2D gloveTexture = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/glove_icon");
            GxStaticImage gloveImage = new GxStaticImage(posInfo, gloveTexture, new Vector2(gloveTexture.Width, gloveTexture.Height),
                                                         gloveTexture.Bounds, MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.FRONT3, false, new Vector2(-58, -151));
            gloveImage.Alpha = 0.0f;
            entity.AddComponent(gloveImage);
            GxLinearFadeIn gloveFade = new GxLinearFadeIn(gloveImage, fade, 500.0);
            entity.AddComponent(gloveFade);

            // Swatter
            if (this.Data.SwatEnabled) {
                Texture2D swatterTexture = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/swatter_icon");
                GxStaticImage swatterImage = new GxStaticImage(posInfo, swatterTexture, new Vector2(swatterTexture.Width, swatterTexture.Height),
                                                               swatterTexture.Bounds, MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.FRONT3, false, new Vector2(-1, -151));
                swatterImage.Alpha = 0.0f;
                entity.AddComponent(swatterImage);
                GxLinearFadeIn swatterFade = new GxLinearFadeIn(swatterImage, fade, 500.0);
                entity.AddComponent(swatterFade);
            }

            // Bomb
            if (this.Data.BombEnabled) {
                Texture2D bombTexture = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/bomb_icon");
                GxStaticImage bombImage = new GxStaticImage(posInfo, bombTexture, new Vector2(bombTexture.Width, bombTexture.Height),
                                                               bombTexture.Bounds, MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.FRONT3, false, new Vector2(56, -151));
                bombImage.Alpha = 0.0f;
                entity.AddComponent(bombImage);
                GxLinearFadeIn bombFade = new GxLinearFadeIn(bombImage, fade, 500.0);
                entity.AddComponent(bombFade);
            }

            // Spray
            if (this.Data.SprayEnabled) {
                Texture2D sprayTexture = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/spray_icon");
                GxStaticImage sprayImage = new GxStaticImage(posInfo, sprayTexture, new Vector2(sprayTexture.Width, sprayTexture.Height),
                                                             sprayTexture.Bounds, MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.FRONT3, false, new Vector2(-58, -94));
                sprayImage.Alpha = 0.0f;
                entity.AddComponent(sprayImage);
                GxLinearFadeIn sprayFade = new GxLinearFadeIn(sprayImage, fade, 500.0);
                entity.AddComponent(sprayFade);
            }

            // Bait
            if (this.Data.BaitEnabled) {
                Texture2D baitTexture = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/bait_icon");
                GxStaticImage baitImage = new GxStaticImage(posInfo, baitTexture, new Vector2(baitTexture.Width, baitTexture.Height),
                                                            baitTexture.Bounds, MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.FRONT3, false, new Vector2(-1, -94));
                baitImage.Alpha = 0.0f;
                entity.AddComponent(baitImage);
                GxLinearFadeIn baitFade = new GxLinearFadeIn(baitImage, fade, 500.0);
                entity.AddComponent(baitFade);
            }

            Vector2 offset = new Vector2(0, -60);

            // Load
            InButtonPressFunction loadGamePressFunc = new InButtonPressFunction(posInfo, new Vector2(400, 500), offset,
                                                                                LoadGameFunction, null, "ButtonPressForward");
            loadGamePressFunc.DisableOnEvent = true;
            loadGamePressFunc.Duration = 5000;
            // Unlike the new-game button, only EVENT_1_UNIQUENESS is added here.
            loadGamePressFunc.EventIds.Add(GameEng.EVENT_1_UNIQUENESS);
            entity.AddComponent(loadGamePressFunc);

            // Delete
            InButtonPressFunction deleteGamePressFunc = new InButtonPressFunction(posInfo, new Vector2(400, 500), offset,
                                                                                  DeleteGameFunction, null, "ButtonPressForward");
            deleteGamePressFunc.DisableOnEvent = true;
            deleteGamePressFunc.Duration = 5000;
            deleteGamePressFunc.EventIds.Add(GameEng.EVENT_1_UNIQUENESS);
            // The delete button covers the same area and offset as the load button; it alone has
            // AcceptAlternate set.
            deleteGamePressFunc.AcceptAlternate = true;
            entity.AddComponent(deleteGamePressFunc);

            // Delete Overlay
            Texture2D deleteTex = ContentLoader.Load<Texture2D>("Screens/ProfileSelectScreen/delete_x");
            GxStaticImage deleteOverlay = new GxStaticImage(posInfo, deleteTex, new Vector2(deleteTex.Width, deleteTex.Height),
                                                            deleteTex.Bounds, MiniExterm_v2.Subsystems.Graphics.GRAPHICS_LAYER.OVERLAY1, false, new Vector2(0, -120));
            deleteOverlay.Alpha = 0.0f;
            entity.AddComponent(deleteOverlay);
            // The delete overlay fades in over 250 ms on EVENT_CANCEL_PRESSED and fades out over
            // 250 ms on EVENT_ACTIVATE_PRESSED.
            GxLinearFadeInOnEvent deleteOverlayFade = new GxLinearFadeInOnEvent(GameEng.EVENT_CANCEL_PRESSED, deleteOverlay, 0.0, 250.0);
            entity.AddComponent(deleteOverlayFade);
            GxLinearFadeOutOnEvent deleteOverlayFadeOut = new GxLinearFadeOutOnEvent(GameEng.EVENT_ACTIVATE_PRESSED, deleteOverlay, 0.0, 250.0);
            entity.AddComponent(deleteOverlayFadeOut);
        }

        public override Vector3 GetPosition() {
            return Subsystems.Graphics.GraphicsEngine.camera.Position;
        }

        public override void ProcessMessage(MiniExterm_v2.Subsystems.GameController.IMessage message) {
            // Each storage-retrieved message reloads Data from the slot.
            if (message.Group == MESSAGE_GROUP.SYSTEM && message.Type == MESSAGE_TYPE.STORAGE_CONTAINER_RETRIEVED) {
                this.Data = GameSaveUtilities.LoadProfile(saveNum);
                this.loaded = true;
            }

            if (message.Group == MESSAGE_GROUP.TRIGGERS && message.Type == MESSAGE_TYPE.TRIGGER_EVENT) {
                // The cast assumes every TRIGGER_EVENT message is a TriggerEventMessage.
                TriggerEventMessage trigger = (TriggerEventMessage)message;

                if (trigger.ID == eventId) {
                    this.triggered = true;
                }
            }
        }

        /// <summary>
        /// profileNumber is set before SaveProfile, which takes no slot argument. The screen then
        /// changes to the new-game cutscene 1000 ms later, while a fade to black is added
        /// alongside.
        /// </summary>
        public void NewGameFunction(IList<object> param) {
            PlayerProgressState.profileNumber = this.saveNum;
            GameSaveUtilities.SaveProfile();

            Entity newGame = new Entity();
            TimerChangeScreen timerScreen = new TimerChangeScreen(new MiniExterm_v2.Subsystems.Screen.CutScene(CUTSCENE.NEW_GAME), 1000);
            newGame.AddComponent(timerScreen);
            ScreenManager.currentScreen.AddEntity(newGame);
            ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColor(250, 500, Color.Black));
        }

        /// <summary>
        /// Copies the loaded Data into the player progress state for this slot, then moves to the
        /// zone select screen after 1000 ms behind a fade to black.
        /// </summary>
        public void LoadGameFunction(IList<object> param) {
            PlayerProgressState.profileNumber = saveNum;
            PlayerProgressState.SetState(Data, saveNum);

            Entity newGame = new Entity();
            TimerChangeScreen timerScreen = new TimerChangeScreen(new ZoneSelectScreen(null), 1000);
            newGame.AddComponent(timerScreen);
            ScreenManager.currentScreen.AddEntity(newGame);
            ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColor(250, 500, Color.Black));
        }

        /// <summary>
        /// Deletes the stored profile, clears the entity and rebuilds it as an undelayed new-game
        /// prompt. It adds a DeleteOnEvent that disposes the entity on EVENT_NEW_OR_LOAD. Finally
        /// it posts an activate-pressed trigger and turns off alternate cursor input.
        /// </summary>
        public void DeleteGameFunction(IList<object> param) {
            GameSaveUtilities.DeleteProfile(this.saveNum);
            entity.Unload();
            // posInfo is added back after Unload so the rebuilt elements, which place themselves
            // by it, have it on the entity.
            entity.AddComponent(posInfo);

            this.ShowNewGame(false);

            DeleteOnEvent deleter = new DeleteOnEvent(entity, GameEng.EVENT_NEW_OR_LOAD);
            entity.AddComponent(deleter);

            TriggerEventMessage deleteStart = new TriggerEventMessage(GameEng.EVENT_ACTIVATE_PRESSED);
            GameController.AddMessage(deleteStart);

            InputEngine.AlternateCursorInput = false;
        }
    }
}
