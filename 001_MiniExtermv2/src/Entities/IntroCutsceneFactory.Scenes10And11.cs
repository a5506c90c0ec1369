/*
 * Builds the entity lists for the tenth and eleventh scenes of the intro cutscene. Each method
 * creates entities whose components wait on numbered events: scene 10 reacts to event 11 and
 * removes itself on event 12, and scene 11 reacts to event 12 and removes itself on event 13.
 * Scene 10's timer takes both 11 and 12, and scene 11's timer takes both 12 and 13, which chains
 * one scene into the next. Images start fully transparent and are revealed only by the show and
 * fade components keyed to those events.
 */
using System.Collections.Generic;
using MiniExterm_v2.Subsystems.Content;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Components.Graphics;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Components.AI;

namespace MiniExterm_v2.Entities
{
    public partial class IntroCutsceneFactory
    {
        #region Scene10

        /// <summary>
        /// Assembles four content entities for scene 10 (backgrounds with particles, King Goo,
        /// subtitles, popup UI) plus one timer entity, and returns them as a new list for the
        /// caller to register.
        /// </summary>
        private static List<Entity> CutSceneIntroduction_Scene10()
        {
            // Each entity is added to this list only after all of its components, including its
            // delete component, are attached.
            List<Entity> _entityContainer = new List<Entity>();

            #region Background
            Entity _background1Entity = new Entity();

            //RETRIEVE SPRITES
            Texture2D lTexture2DBackground = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/bg");
            Texture2D lTexture2DBackground1 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/bg2");

            //GRAPHICS COMPONENT
            PositionInformationComponent lGraphicsPosition = new PositionInformationComponent();
            // A position component is shared by reference with the image built from it, so later
            // changes to it move that image.
            lGraphicsPosition.Position = new Vector3(960, 842, 0);
            _background1Entity.AddComponent(lGraphicsPosition);

            GxStaticImage lGraphicBackground = new GxStaticImage(lGraphicsPosition, lTexture2DBackground, new Vector2(lTexture2DBackground.Width, lTexture2DBackground.Height), lTexture2DBackground.Bounds, GRAPHICS_LAYER.BACK3);
            // Alpha starts at 0 so nothing shows before event 11 arrives.
            lGraphicBackground.Alpha = 0;
            _background1Entity.AddComponent(lGraphicBackground);

            GxShowOnEvent lGraphicBackgroundTrigger = new GxShowOnEvent(lGraphicBackground, 11);
            _background1Entity.AddComponent(lGraphicBackgroundTrigger);

            // The first background's fade-out and the second background's fade-in both take event
            // 11 and the same 7000 and 1000 arguments, so the two are driven in lockstep on the
            // same entity.
            GxLinearFadeOutOnEvent lGraphicBackgroundFadeOut = new GxLinearFadeOutOnEvent(11, lGraphicBackground, 7000, 1000);
            _background1Entity.AddComponent(lGraphicBackgroundFadeOut);

            PositionInformationComponent lGraphicsPosition1 = new PositionInformationComponent();
            lGraphicsPosition1.Position = new Vector3(960, 844, 0);
            _background1Entity.AddComponent(lGraphicsPosition1);

            GxStaticImage lGraphicBackground1 = new GxStaticImage(lGraphicsPosition1, lTexture2DBackground1, new Vector2(lTexture2DBackground1.Width, lTexture2DBackground.Height + 2), lTexture2DBackground1.Bounds, GRAPHICS_LAYER.BACK3);
            lGraphicBackground1.Alpha = 0;
            _background1Entity.AddComponent(lGraphicBackground1);

            GxLinearFadeInOnEvent lGraphicBackgroundFadeIn1 = new GxLinearFadeInOnEvent(11, lGraphicBackground1, 7000, 1000);
            _background1Entity.AddComponent(lGraphicBackgroundFadeIn1);
            #endregion
            #region Particles
            // The particle component lives on the background entity rather than its own entity, so
            // it is removed together with the backgrounds by the event 12 delete.
            ParticlesOnEvent _particle1Entity = new ParticlesOnEvent(11, ParticleEmitterFactory.IntroScene10);
            _background1Entity.AddComponent(_particle1Entity);
            #endregion
            #region Background delete
            // Event 12 is the number every DeleteOnEvent in this scene waits on, so all of scene
            // 10 is removed at once when it fires.
            DeleteOnEvent _background1Delete = new DeleteOnEvent(_background1Entity, 12);
            _background1Entity.AddComponent(_background1Delete);
            _entityContainer.Add(_background1Entity);
            #endregion

            #region King Goo
            Entity _kingGooEntity = new Entity();

            Texture2D lTexture2DKingGoo = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/king_goo");
            
            PositionInformationComponent lGraphicsKingGoo = new PositionInformationComponent();
            // Starting x is the negative texture width, which puts the image one full width to the
            // left of x = 0 before its movement begins.
            lGraphicsKingGoo.Position = new Vector3(-lTexture2DKingGoo.Width, 842, 0);
            _kingGooEntity.AddComponent(lGraphicsKingGoo);

            GxStaticImage lGraphicsKingGooImage = new GxStaticImage(lGraphicsKingGoo, lTexture2DKingGoo, new Vector2(lTexture2DKingGoo.Width, lTexture2DKingGoo.Height), lTexture2DKingGoo.Bounds, GRAPHICS_LAYER.BACK1);
            lGraphicsKingGooImage.Alpha = 0;
            _kingGooEntity.AddComponent(lGraphicsKingGooImage);

            GxShowOnEvent lGraphicsKingGooTrigger = new GxShowOnEvent(lGraphicsKingGooImage, 11);
            _kingGooEntity.AddComponent(lGraphicsKingGooTrigger);

            // The start value is read from the position component before any movement, and the
            // target keeps the same y, so only x changes: it goes from -Width to 960.
            EventLinearMovement lKingGooMovement = new EventLinearMovement(_kingGooEntity, 11, lGraphicsKingGoo, lGraphicsKingGoo.Position, new Vector3(960, lGraphicsKingGoo.Position.Y, 0), 250, 1500, false,false);
            lKingGooMovement.IsSystemComponent = true;
            _kingGooEntity.AddComponent(lKingGooMovement);

            Texture2D lTexture2DKingGooShade = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/king_goo_shade");
            // The shade reuses the King Goo position component rather than a copy, so it follows
            // the same movement with no separate movement component.
            GxStaticImage lGraphicsKingGooShade = new GxStaticImage(lGraphicsKingGoo, lTexture2DKingGooShade, new Vector2(lTexture2DKingGooShade.Width, lTexture2DKingGooShade.Height), lTexture2DKingGooShade.Bounds, GRAPHICS_LAYER.MAIN);
            lGraphicsKingGooShade.Alpha = 0;
            _kingGooEntity.AddComponent(lGraphicsKingGooShade);

            GxLinearFadeInOnEvent lKingGooKingGooShadeTrigger = new GxLinearFadeInOnEvent(11, lGraphicsKingGooShade, 7000, 1000);
            lKingGooKingGooShadeTrigger.IsSystemComponent = true;
            _kingGooEntity.AddComponent(lKingGooKingGooShadeTrigger);

            PositionInformationComponent lPositionInformationHypnoLeftEye = new PositionInformationComponent();
            lPositionInformationHypnoLeftEye.Position = new Vector3(800, 555, 0);
            _kingGooEntity.AddComponent(lPositionInformationHypnoLeftEye);

            Texture2D lTexture2DHypnoLeftEye = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/hypno_left_eye");
            // The frame width is the strip width divided by 6, and 6 is also passed as the frame
            // count; for example, a 600-pixel-wide strip gives six 100-pixel frames. Both values
            // must change together.
            AnAnimation lAnimationHypnoLeftEye = new AnAnimation(lPositionInformationHypnoLeftEye, lTexture2DHypnoLeftEye, new Vector2(lTexture2DHypnoLeftEye.Width / 6, lTexture2DHypnoLeftEye.Height), 75d, 6, true, GRAPHICS_LAYER.FRONT1);
            lAnimationHypnoLeftEye.Alpha = 0;
            _kingGooEntity.AddComponent(lAnimationHypnoLeftEye);

            GxLinearFadeInOnEvent lAnimationFadeHypnoLeftEye = new GxLinearFadeInOnEvent(11, lAnimationHypnoLeftEye, 7000, 1000);
            lAnimationFadeHypnoLeftEye.IsSystemComponent = true;
            _kingGooEntity.AddComponent(lAnimationFadeHypnoLeftEye);

            PositionInformationComponent lPositionInformationHypnoRightEye = new PositionInformationComponent();
            lPositionInformationHypnoRightEye.Position = new Vector3(1150, 555, 0);
            _kingGooEntity.AddComponent(lPositionInformationHypnoRightEye);

            Texture2D lTexture2DHypnoRightEye = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/hypno_right_eye");
            // The right eye mirrors the left eye's setup at x = 1150 instead of 800, with the same
            // y, frame layout and 75d timing value.
            AnAnimation lAnimationHypnoRightEye = new AnAnimation(lPositionInformationHypnoRightEye, lTexture2DHypnoRightEye, new Vector2(lTexture2DHypnoRightEye.Width / 6, lTexture2DHypnoRightEye.Height), 75d, 6, true, GRAPHICS_LAYER.FRONT1);
            lAnimationHypnoRightEye.Alpha = 0;
            _kingGooEntity.AddComponent(lAnimationHypnoRightEye);

            GxLinearFadeInOnEvent lAnimationFadeHypnoRightEye = new GxLinearFadeInOnEvent(11, lAnimationHypnoRightEye, 7000, 1000);
            lAnimationFadeHypnoRightEye.IsSystemComponent = true;
            _kingGooEntity.AddComponent(lAnimationFadeHypnoRightEye);

            DeleteOnEvent lKingGooDelete = new DeleteOnEvent(_kingGooEntity, 12);
            _kingGooEntity.AddComponent(lKingGooDelete);
            _entityContainer.Add(_kingGooEntity);
            #endregion

            #region Subtitle
            Entity lSubtitleEntity = new Entity();

            // The three subtitle lines take event 11 with the ranges 1500–7000, 8000–12000 and
            // 13000–21000. The first range starts with the same 1500 value that the King Goo
            // movement takes.
            CommonEntityFactory.AddSubtitle(lSubtitleEntity, "King Goo: Little bugs, we shall see who gets the last laugh!", 11, 1500, 7000);
            CommonEntityFactory.AddSubtitle(lSubtitleEntity, "King Goo: Look into my eyes!", 11, 8000, 12000);
            CommonEntityFactory.AddSubtitle(lSubtitleEntity, "King Goo: Yes... YES... I am your master and you will carry out all of my orders!", 11, 13000, 21000);

            DeleteOnEvent lSubtitleDelete = new DeleteOnEvent(lSubtitleEntity, 12);
            lSubtitleEntity.AddComponent(lSubtitleDelete);
            _entityContainer.Add(lSubtitleEntity);
            #endregion

            #region Cutscene UI
            Entity lCutsceneUIEntity = new Entity();

            // The texture order matters: index i here pairs with position i and fade i below, and
            // popup9 sits at index 5.
            Texture2D[] lCutsceneTextures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/popup1"),
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/popup2"),
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/popup3"),
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/popup4"),
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/popup5"),
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/popup9")
            };

            // Positions that depend on a texture size read the texture by index, so these entries
            // must stay aligned with the texture array.
            PositionInformationComponent[] lPositionInformationCutsceneUIs = new PositionInformationComponent[]
            {
                new PositionInformationComponent()
                {
                    Position = new Vector3(710, 840, 0)
                },
                new PositionInformationComponent()
                {
                    Position = new Vector3(1920 - lCutsceneTextures[1].Width / 2, 238 + lCutsceneTextures[1].Height, 0),
                },
                new PositionInformationComponent()
                {
                    Position = new Vector3(1200, 840, 0)
                },
                new PositionInformationComponent()
                {
                    Position = new Vector3(lCutsceneTextures[3].Width / 2, 238 + lCutsceneTextures[3].Height, 0)
                },
                new PositionInformationComponent()
                {
                    Position = new Vector3(1920 - lCutsceneTextures[4].Width / 2, 842, 0)
                },
                new PositionInformationComponent()
                {
                    Position = new Vector3(lCutsceneTextures[5].Width / 2, 842, 0)
                }
            };

            // Position components are added to the entity before the images that reference them.
            foreach (PositionInformationComponent lPIC in lPositionInformationCutsceneUIs)
                lCutsceneUIEntity.AddComponent(lPIC);

            List<GxStaticImage> lGraphicsUI = new List<GxStaticImage>();

            for (int i = 0; i < lCutsceneTextures.Length; ++i)
            {
                // The object initializer sets Alpha to 0 on each popup, so every popup stays
                // hidden until its own fade begins.
                lGraphicsUI.Add(new GxStaticImage(lPositionInformationCutsceneUIs[i], lCutsceneTextures[i], new Vector2(lCutsceneTextures[i].Width, lCutsceneTextures[i].Height)
                    , lCutsceneTextures[i].Bounds, GRAPHICS_LAYER.FRONT1) { Alpha = 0});
            }

            foreach(GxStaticImage gx in lGraphicsUI)
                lCutsceneUIEntity.AddComponent(gx);

            List<GxLinearFadeInOnEvent> lFadeInUI = new List<GxLinearFadeInOnEvent>();

            for (int i = 0; i < lCutsceneTextures.Length; ++i)
                lFadeInUI.Add(new GxLinearFadeInOnEvent(11, lGraphicsUI[i], i * 1500 + 9000, 1000) { IsSystemComponent = true});


            foreach(GxLinearFadeInOnEvent gfe in lFadeInUI)
                lCutsceneUIEntity.AddComponent(gfe);

            DeleteOnEvent lCutsceneUIDelete = new DeleteOnEvent(lCutsceneUIEntity, 12);
            lCutsceneUIEntity.AddComponent(lCutsceneUIDelete);

            _entityContainer.Add(lCutsceneUIEntity);
            #endregion
       
            #region PopupCursor
            Entity lPopupCursorEntity = new Entity();

            // The timer takes event 11, 22000 and event 12. Because 12 is the event that deletes
            // every entity here and starts scene 11, this component links the two scenes. The
            // 22000 value is 1000 more than the last subtitle's end value of 21000.
            EventTimerOnEvent lTimer = new EventTimerOnEvent(11, 22000, 12, false);
            // The timer's own entity also waits on event 12, so it is removed along with the rest
            // of the scene.
            DeleteOnEvent lCursorDelete = new DeleteOnEvent(lPopupCursorEntity, 12);
            lPopupCursorEntity.AddComponent(lCursorDelete);

            lPopupCursorEntity.AddComponent(lTimer);
            _entityContainer.Add(lPopupCursorEntity);
            #endregion

            return _entityContainer;
        }
        #endregion

        #region Scene11

        /// <summary>
        /// Builds scene 11 as a black overlay entity plus a timer entity, both triggered by event
        /// 12 and both deleted on event 13.
        /// </summary>
        private static List<Entity> CutSceneIntroduction_Scene11()
        {
            List<Entity> _entityContainer = new List<Entity>();

            #region Fade to black
            Entity _fadeEntity = new Entity();

            PositionInformationComponent lFadePosition = new PositionInformationComponent();
            lFadePosition.Position = new Vector3(960, 1080, 0);
            _fadeEntity.AddComponent(lFadePosition);

            // Creates a 1x1 texture from the shared graphics device and fills its single pixel
            // with opaque black, so no content asset is loaded.
            Texture2D lTexture2DBlack = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            lTexture2DBlack.SetData(new Color[] { new Color(0f, 0f, 0f, 1f) });

            // The single pixel is given a size of 1920x1080 and placed at (960, 1080) on the
            // OVERLAY2 layer. This constructor takes one more argument, true, than the scene 10
            // images.
            GxStaticImage lGraphicFade = new GxStaticImage(lFadePosition, lTexture2DBlack, new Vector2(1920, 1080), lTexture2DBlack.Bounds, GRAPHICS_LAYER.OVERLAY2, true);
            lGraphicFade.Alpha = 0;
            _fadeEntity.AddComponent(lGraphicFade);

            // Unlike scene 10's fades, which take 7000 or more, this fade takes 0 alongside 1000
            // on event 12.
            GxLinearFadeInOnEvent lGraphicFadeIn = new GxLinearFadeInOnEvent(12, lGraphicFade, 0, 1000);
            _fadeEntity.AddComponent(lGraphicFadeIn);

            // Event 13 removes the overlay entity.
            DeleteOnEvent lFadeDelete = new DeleteOnEvent(_fadeEntity, 13);
            _fadeEntity.AddComponent(lFadeDelete);

            _entityContainer.Add(_fadeEntity);
            #endregion

            #region Timer
            Entity _timerEntity = new Entity();

            // The timer takes event 12, 1000 and event 13, matching the 1000 value of the fade
            // above, so event 13 follows the fade in the same way event 12 follows scene 10.
            EventTimerOnEvent lTimer = new EventTimerOnEvent(12, 1000, 13, false);
            _timerEntity.AddComponent(lTimer);

            // The timer's entity deletes itself on the same event 13 that its timer takes.
            DeleteOnEvent lTimerDelete = new DeleteOnEvent(_timerEntity, 13);
            _timerEntity.AddComponent(lTimerDelete);

            _entityContainer.Add(_timerEntity);
            #endregion

            // The returned list holds exactly the two entities built above.
            return _entityContainer;
        }
        #endregion
    }
}
