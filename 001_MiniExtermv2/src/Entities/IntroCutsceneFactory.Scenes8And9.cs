/*
 * Builds the entity lists for scenes 8 and 9 of the intro cutscene. Each method returns new
 * entities whose components wait for a start event: CUTSCENE_INTRO_RESET in scene 8, and the
 * number 10 in scene 9. When that event arrives, the entities show their images, fade the opening
 * black cover out, and start movements, a subtitle and particles. A timer entity later raises the
 * end event (CUTSCENE_INTRO_END, or 11). Every entity in the same method has a DeleteOnEvent for
 * that end event, so the whole scene removes itself at once.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.Events;
using MiniExterm_v2.Subsystems.Graphics;
using System.Collections.Generic;

namespace MiniExterm_v2.Entities
{
    public partial class IntroCutsceneFactory
    {
        /// <summary>
        /// Layers sky, mountains, house and character from BACK3 up to MAIN and slides them
        /// downward. It then shows a speech bubble with a subtitle and fades to black before the
        /// timer ends the scene.
        /// </summary>
        static List<Entity> CutSceneIntroduction_Scene8()
        {
            List<Entity> retVal = new List<Entity>();
            
            Entity e;
            // setup camera for this scene
            e = new Entity();
            retVal.Add(e);
            e.AddComponent(new EVNTCameraResetOnEvent(Events.CUTSCENE_INTRO_RESET));
            e.AddComponent(new PositionInformationComponent { Position = new Microsoft.Xna.Framework.Vector3(960.0f, 1080.0f, 0.0f) }); // Set Top of screen
            // A 1x1 opaque black texture is stretched to the 1920x1080 size passed below, so it
            // covers the screen without a loaded asset. It starts at Alpha 0 so nothing shows
            // early, is shown by the start event, and is then faded out by GxLinearFadeOutOnEvent
            // to reveal the scene.
            Texture2D t = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1);
            t.SetData(new Color[] { new Color(0.0f, 0.0f, 0.0f, 1.0f) });
            GxStaticImage blackScreen = new GxStaticImage(e.GetComponent<PositionInformationComponent>(), t, new Vector2(1920.0f, 1080.0f), t.Bounds, GRAPHICS_LAYER.FRONT2, true);
            blackScreen.Alpha = 0;
            e.AddComponent(blackScreen);
            e.AddComponent(new GxShowOnEvent(blackScreen, Events.CUTSCENE_INTRO_RESET));
            e.AddComponent(new GxLinearFadeOutOnEvent(Events.CUTSCENE_INTRO_RESET, blackScreen, 0, 1000));
            e.AddComponent(new DeleteOnEvent(e, Events.CUTSCENE_INTRO_END));

            // sky bg
            e = new Entity();
            retVal.Add(e);
            Texture2D skyTexture = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene8/sky_bg");
            PositionInformationComponent skyPos = new PositionInformationComponent { Position = new Vector3(960.0f, 842.0f, 0.0f) };
            e.AddComponent(skyPos);
            // The height is fixed at 604 instead of the texture's own height, so the sky keeps
            // that drawn height whatever the file's size.
            GxStaticImage skyBg = new GxStaticImage(skyPos, skyTexture, new Vector2(skyTexture.Width, 604), skyTexture.Bounds, GRAPHICS_LAYER.BACK3, true);
            skyBg.Alpha = 0;
            e.AddComponent(skyBg);
            e.AddComponent(new GxShowOnEvent(skyBg, Events.CUTSCENE_INTRO_RESET));
            e.AddComponent(new DeleteOnEvent(e, Events.CUTSCENE_INTRO_END));

            // mountains bg
            e = new Entity();
            retVal.Add(e);
            Texture2D mountainsTexture = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene8/mountains_back");
            PositionInformationComponent mountainsPos = new PositionInformationComponent { Position = new Vector3(960.0f, 560.0f + 20.0f, 0.0f) };
            e.AddComponent(mountainsPos);
            GxStaticImage mountainsBg = new GxStaticImage(mountainsPos, mountainsTexture, new Vector2(mountainsTexture.Width, mountainsTexture.Height), mountainsTexture.Bounds, GRAPHICS_LAYER.BACK2);
            mountainsBg.Alpha = 0;
            e.AddComponent(mountainsBg);
            e.AddComponent(new GxShowOnEvent(mountainsBg, Events.CUTSCENE_INTRO_RESET));
            // The mountains move 50, the house 100 and the character 200, all with the same timing
            // arguments. Nearer layers therefore travel farther in the same time, which produces
            // parallax.
            e.AddComponent(new EventLinearMovement(e, Events.CUTSCENE_INTRO_RESET, mountainsPos, mountainsPos.Position, mountainsPos.Position + new Vector3(0, 50.0f, 0), 1000, 2000, false, false));
            e.AddComponent(new DeleteOnEvent(e, Events.CUTSCENE_INTRO_END));

            // house in the back
            e = new Entity();
            retVal.Add(e);
            Texture2D houseTexture = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene8/house_foreground_layer2_v2");
            PositionInformationComponent housePos = new PositionInformationComponent { Position = new Vector3(960.0f, 860.0f + 20.0f, 0.0f) };
            e.AddComponent(housePos);
            GxStaticImage house = new GxStaticImage(housePos, houseTexture, new Vector2(houseTexture.Width, houseTexture.Height), houseTexture.Bounds, GRAPHICS_LAYER.BACK1);
            house.Alpha = 0;
            e.AddComponent(house);
            e.AddComponent(new GxShowOnEvent(house, Events.CUTSCENE_INTRO_RESET));
            e.AddComponent(new EventLinearMovement(e, Events.CUTSCENE_INTRO_RESET, housePos, housePos.Position, housePos.Position + new Vector3(0, 100.0f, 0), 1000, 2000, false, false));
            e.AddComponent(new DeleteOnEvent(e, Events.CUTSCENE_INTRO_END));


            // npc foreground
            e = new Entity();
            retVal.Add(e);
            Texture2D npc_foreground = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene8/npc_foreground");
            PositionInformationComponent npcPos = new PositionInformationComponent { Position = new Vector3(1065.0f, 835.0f + 20.0f, 0.0f) };
            e.AddComponent(npcPos);
            GxStaticImage npcForeGround = new GxStaticImage(npcPos, npc_foreground, new Vector2(npc_foreground.Width, npc_foreground.Height), npc_foreground.Bounds, GRAPHICS_LAYER.MAIN);
            npcForeGround.Alpha = 0;
            e.AddComponent(npcForeGround);
            e.AddComponent(new GxShowOnEvent(npcForeGround, Events.CUTSCENE_INTRO_RESET));
            e.AddComponent(new EventLinearMovement(e, Events.CUTSCENE_INTRO_RESET, npcPos, npcPos.Position, npcPos.Position + new Vector3(0, 200.0f, 0), 1000, 2000, false, false));
            e.AddComponent(new DeleteOnEvent(e, Events.CUTSCENE_INTRO_END));

            // "A land of Giants!" bubble
            e = new Entity();
            retVal.Add(e);
            // Placed up and to the right of the character, whose position is (1065, 855).
            PositionInformationComponent expressionPos = new PositionInformationComponent { Position = new Vector3(1320.0f - 13.0f, 760.0f - 20.0f, 0.0f) };
            e.AddComponent(expressionPos);
            Texture2D expression_box = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene8/expression_box");
            GxStaticImage expressionBox = new GxStaticImage(expressionPos, expression_box, new Vector2(expression_box.Width, expression_box.Height), expression_box.Bounds, GRAPHICS_LAYER.FRONT1);
            expressionBox.Alpha = 0;
            e.AddComponent(expressionBox);
            // The subtitle and the bubble fade-in both use 3500 as their start value, so the text
            // and its bubble appear together.
            CommonEntityFactory.AddSubtitle(e, "King Goo: A land of giants!", Events.CUTSCENE_INTRO_RESET, 3500, 8500);
            e.AddComponent(new GxLinearFadeInOnEvent(Events.CUTSCENE_INTRO_RESET, expressionBox, 3500, 200));
            e.AddComponent(new DeleteOnEvent(e, Events.CUTSCENE_INTRO_END));

            // foreground fade
            e = new Entity();
            PositionInformationComponent p = new PositionInformationComponent();
            p.Position = new Vector3(960.0f, 1080.0f, 0.0f);

            Texture2D foreGroundFade = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1);
            foreGroundFade.SetData(new Color[] { new Color(0.0f, 0.0f, 0.0f, 1.0f) });
            GxStaticImage fg_simg = new GxStaticImage(p, foreGroundFade, new Vector2(1920.0f, 1080.0f), foreGroundFade.Bounds, GRAPHICS_LAYER.OVERLAY2, true);
            fg_simg.Alpha = 0.0f;

            // The fade starts at 6000 and lasts 500, so the overlay is fully black at 6000 + 500 =
            // 6500. That is the same value the timer below uses to raise CUTSCENE_INTRO_END, so
            // the deletion happens under a black screen.
            GxLinearFadeInOnEvent fade = new GxLinearFadeInOnEvent(Events.CUTSCENE_INTRO_RESET, fg_simg, 6000, 500);
            DeleteOnEvent delete = new DeleteOnEvent(e, Events.CUTSCENE_INTRO_END);
            e.AddComponent(delete);
            e.AddComponent(fade);
            e.AddComponent(p);
            e.AddComponent(fg_simg);
            retVal.Add(e);

            // Scene 8 delete
            e = new Entity();
            // Raises CUTSCENE_INTRO_END 6500 after CUTSCENE_INTRO_RESET. This is the only
            // component here that produces the end event, so it alone ends scene 8. Its own entity
            // is deleted by that same event.
            EventTimerOnEvent eventTimer = new EventTimerOnEvent(Events.CUTSCENE_INTRO_RESET, 6500, Events.CUTSCENE_INTRO_END, false);
            DeleteOnEvent deleteOnEvent = new DeleteOnEvent(e, Events.CUTSCENE_INTRO_END);
            e.AddComponent(deleteOnEvent);
            e.AddComponent(eventTimer);
            retVal.Add(e);

            return retVal;
        }

        /// <summary>
        /// Shows a crater with particles over a black cover that fades out, then ends itself
        /// through a timer.
        /// </summary>
        private static List<Entity> CutSceneIntroduction_Scene9()
        {
            List<Entity> retVal = new List<Entity>();

            Entity e;
            // setup camera for this scene
            e = new Entity();
            retVal.Add(e);
            // Here the raw numbers 10 and 11 serve as the start and end events. Every component in
            // this method uses them where scene 8 uses CUTSCENE_INTRO_RESET and
            // CUTSCENE_INTRO_END.
            e.AddComponent(new EVNTCameraResetOnEvent(10));
            e.AddComponent(new PositionInformationComponent { Position = new Microsoft.Xna.Framework.Vector3(960.0f, 1080.0f, 0.0f) }); // Set Top of screen
            Texture2D t = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1);
            t.SetData(new Color[] { new Color(0.0f, 0.0f, 0.0f, 1.0f) });
            // Drawn on FRONT3, where the scene 8 cover uses FRONT2.
            GxStaticImage blackScreen = new GxStaticImage(e.GetComponent<PositionInformationComponent>(), t, new Vector2(1920.0f, 1080.0f), t.Bounds, GRAPHICS_LAYER.FRONT3, true);
            blackScreen.Alpha = 0;
            e.AddComponent(blackScreen);
            e.AddComponent(new GxShowOnEvent(blackScreen, 10));
            e.AddComponent(new GxLinearFadeOutOnEvent(10, blackScreen, 0, 1000));
            e.AddComponent(new DeleteOnEvent(e, 11));

            // crater, at the left under the embers
            e = new Entity();
            retVal.Add(e);
            // The crater texture is reused from the Scene5 asset folder, not loaded from a Scene9
            // one.
            Texture2D craterTexture = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene5/crater");
            PositionInformationComponent craterPos = new PositionInformationComponent { Position = new Vector3(200.0f, 842.0f, 0.0f) };
            e.AddComponent(craterPos);
            GxStaticImage crater = new GxStaticImage(craterPos, craterTexture, new Vector2(craterTexture.Width, craterTexture.Height), craterTexture.Bounds, GRAPHICS_LAYER.FRONT1);
            crater.Alpha = 0;
            e.AddComponent(crater);
            e.AddComponent(new GxShowOnEvent(crater, 10));
            // The particles start on event 10, with emitter settings taken from
            // ParticleEmitterFactory.IntroScene9.
            e.AddComponent(new ParticlesOnEvent(10, ParticleEmitterFactory.IntroScene9));
            e.AddComponent(new DeleteOnEvent(e, 11));

            // Scene 9 delete
            e = new Entity();
            // Raises 11 5000 after event 10, which deletes all three entities of this scene. Scene
            // 9 is therefore 1500 shorter than scene 8's 6500.
            EventTimerOnEvent eventTimer = new EventTimerOnEvent(10, 5000, 11, false);
            DeleteOnEvent deleteOnEvent = new DeleteOnEvent(e, 11);
            e.AddComponent(deleteOnEvent);
            e.AddComponent(eventTimer);
            retVal.Add(e);

            return retVal;
        }
    }
}
