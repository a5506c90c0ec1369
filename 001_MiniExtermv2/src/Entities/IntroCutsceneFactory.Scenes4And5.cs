/*
 * Builds the entity lists for scenes 4 and 5 of the intro cutscene. Each entity bundles a
 * position, an image and trigger components that react to numbered events rather than to a clock.
 * On event 5, scene 4 shows its backdrop layers, moves and shakes debris, fades in a boom image
 * and fades in a full-screen white quad; all of its entities delete themselves on event 6. Scene 5
 * appears on event 6 with a fading white flash, a backdrop and a particle-emitting crater, and
 * deletes itself on event 7. A timer entity in each scene pairs that scene's event with the next
 * one.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Components.Input;
using Microsoft.Xna.Framework.Input;

namespace MiniExterm_v2.Entities
{
    public partial class IntroCutsceneFactory
    {
        /// <summary>
        /// Each call creates new entities and loads its textures through the content loader. Every
        /// image starts at alpha 0 and becomes visible only through its show or fade-in component
        /// on event 5.
        /// </summary>
        private static List<Entity> CutSceneIntroduction_Scene4()
        {
            List<Entity> construct = new List<Entity>();

            Entity bg = new Entity();

            #region Back background
            PositionInformationComponent posbg = new PositionInformationComponent();
            // x 960 is half the 1920 width given to the full-screen quads, so the image is centred
            // horizontally. The crater-explosion layer uses the same point, so the two line up
            // exactly.
            posbg.Position = new Vector3(960, 842, 0);

            Texture2D backbg = Subsystems.Content.ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene4/bg");
            GxStaticImage gsi_backbg = new GxStaticImage(posbg, backbg, new Vector2(backbg.Width, backbg.Height), backbg.Bounds, GRAPHICS_LAYER.BACK2);
            // Zero alpha keeps the backdrop hidden until GxShowOnEvent reacts to event 5.
            gsi_backbg.Alpha = 0f;

            GxShowOnEvent showbg = new GxShowOnEvent(gsi_backbg, 5);
            
            // Deleting on event 6 clears this layer on the same event that makes the scene 5
            // entities appear.
            DeleteOnEvent deleteBg = new DeleteOnEvent(bg, 6);

            bg.AddComponent(showbg);
            bg.AddComponent(deleteBg);
            bg.AddComponent(posbg);
            bg.AddComponent(gsi_backbg);

            construct.Add(bg);
            #endregion

            #region Explosion
            Entity bge = new Entity();

            PositionInformationComponent posbge = new PositionInformationComponent();
            posbge.Position = new Vector3(960, 842, 0);

            Texture2D craterbg = Subsystems.Content.ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene4/crater_explosion");
            // Same position as the backdrop but on BACK1, so the explosion crater is drawn as its
            // own layer separate from BACK2.
            GxStaticImage gsi_craterbg = new GxStaticImage(posbge, craterbg, new Vector2(craterbg.Width, craterbg.Height), craterbg.Bounds, GRAPHICS_LAYER.BACK1);
            gsi_craterbg.Alpha = 0f;

            GxShowOnEvent showbge = new GxShowOnEvent(gsi_craterbg, 5);
         
            DeleteOnEvent deleteBge = new DeleteOnEvent(bge, 6);

            bge.AddComponent(showbge);
            bge.AddComponent(deleteBge);
            bge.AddComponent(posbge);
            bge.AddComponent(gsi_craterbg);

            construct.Add(bge);
            #endregion

            #region Back Debris
            Entity bd = new Entity();

            PositionInformationComponent posbd = new PositionInformationComponent();
            // The debris starts at y 1436. The movement component below carries its own start
            // point (842) and end point (792).
            posbd.Position = new Vector3(960, 1436, 0);

            Texture2D backbd = Subsystems.Content.ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene4/back_debris");
            GxStaticImage gsi_backbd = new GxStaticImage(posbd, backbd, new Vector2(backbd.Width, backbd.Height), backbd.Bounds, GRAPHICS_LAYER.MAIN);
            gsi_backbd.Alpha = 0f;

            GxShowOnEvent showbd = new GxShowOnEvent(gsi_backbd, 5);
            // On event 5 this moves the debris between y 842 and y 792, with 0 and 2000 as its
            // timing arguments. The front debris passes 3000 in place of 2000, and that value is
            // the only difference in how the two layers move.
            EventLinearMovement ebd = new EventLinearMovement(bd, 5, posbd, new Vector3(960, 842, 0), new Vector3(960, 792, 0), 0, 2000, true, false, true);
            ebd.IsSystemComponent = true;
            // This shake is tied to event 4, one event before the show and movement on event 5,
            // with a 7 by 7 extent.
            GxShakeOnEvent gsbd = new GxShakeOnEvent(posbd, new Vector2(7, 7), 4);
            gsbd.IsSystemComponent = true;
            DeleteOnEvent deletebd = new DeleteOnEvent(bd, 6);

            bd.AddComponent(showbd);
            bd.AddComponent(deletebd);
            bd.AddComponent(ebd);
            bd.AddComponent(gsbd);
            bd.AddComponent(posbd);
            bd.AddComponent(gsi_backbd);

            construct.Add(bd);
            #endregion

            #region Front Debris
            Entity fd = new Entity();

            PositionInformationComponent posfd = new PositionInformationComponent();
            // The front debris has the same start, path and shake as the back debris; only its
            // texture and the 3000 passed to its movement differ.
            posfd.Position = new Vector3(960, 1436, 0);


            Texture2D backfd = Subsystems.Content.ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene4/front_debris");
            GxStaticImage gsi_backfd = new GxStaticImage(posfd, backfd, new Vector2(backfd.Width, backfd.Height), backfd.Bounds, GRAPHICS_LAYER.MAIN);
            gsi_backfd.Alpha = 0f;

            GxShowOnEvent showbfd = new GxShowOnEvent(gsi_backfd, 5);
            EventLinearMovement ebfd = new EventLinearMovement(fd, 5, posfd, new Vector3(960, 842, 0), new Vector3(960, 792, 0), 0, 3000, true, false, true);
            ebfd.IsSystemComponent = true;
            GxShakeOnEvent gsbfd = new GxShakeOnEvent(posfd, new Vector2(7, 7), 4);
            gsbfd.IsSystemComponent = true;
            DeleteOnEvent deleteb = new DeleteOnEvent(fd, 6);

            fd.AddComponent(showbfd);
            fd.AddComponent(deleteb);
            fd.AddComponent(ebfd);
            fd.AddComponent(gsbfd);
            fd.AddComponent(posfd);
            fd.AddComponent(gsi_backfd);

            construct.Add(fd);
            #endregion

            #region Boom!
            Entity bm = new Entity();

            PositionInformationComponent posbm = new PositionInformationComponent();
            // The boom is placed 200 pixels above the backdrop centre (642 versus 842).
            posbm.Position = new Vector3(960, 642, 0);


            Texture2D backbm = Subsystems.Content.ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene4/boom");
            GxStaticImage gsi_backbm = new GxStaticImage(posbm, backbm, new Vector2(backbm.Width, backbm.Height), backbm.Bounds, GRAPHICS_LAYER.FRONT1);
            gsi_backbm.Alpha = 0f;

            // Fades the boom in on event 5 with 500 and 0 as its timing values, rather than the
            // instant show the other layers use.
            GxLinearFadeInOnEvent fd_bm = new GxLinearFadeInOnEvent(5, gsi_backbm, 500, 0);
           
            // The rectangle is computed from the position set above: X = 960 - 5 = 955, Y = 642 -
            // 5 = 637, 5 by 5 in size, so it must stay after that assignment. This shake fires on
            // event 5, not on event 4 like the debris shakes.
            Rectangle ra = new Rectangle((int)(posbm.Position.X - 5), (int)(posbm.Position.Y - 5), 5, 5);
            GxShakeOnEvent gsi = new GxShakeOnEvent(posbm, ra, 5);
            gsi.IsSystemComponent = true;
            DeleteOnEvent deletebm = new DeleteOnEvent(bm, 6);

            bm.AddComponent(gsi);
            bm.AddComponent(fd_bm);
            bm.AddComponent(deletebm);
            bm.AddComponent(posbm);
            bm.AddComponent(gsi_backbm);

            construct.Add(bm);
            #endregion

            #region Fade Background
            Entity fade_bg = new Entity();

            PositionInformationComponent posFade = new PositionInformationComponent();
            posFade.Position = new Vector3(960, 1080, 0);

            // A 1 by 1 white texture is created on the graphics device and stretched to 1920 by
            // 1080 below, giving a solid full-screen quad without a content asset.
            Texture2D fade_texture = new Texture2D(Subsystems.Graphics.GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            fade_texture.SetData(new Color[] { new Color(1f, 1f, 1f, 1f) });
            GxStaticImage fder = new GxStaticImage(posFade, fade_texture, new Vector2(1920, 1080), fade_texture.Bounds, GRAPHICS_LAYER.FRONT1, true);
            fder.Alpha = 0f;

            // Fades the white quad in on event 5 with 3500 and 1000 as its timing values, on the
            // same FRONT1 layer as the boom.
            GxLinearFadeInOnEvent gfi = new GxLinearFadeInOnEvent(5, fder, 3500, 1000);

            DeleteOnEvent deleteEvFade = new DeleteOnEvent(fade_bg, 6);

            fade_bg.AddComponent(deleteEvFade);
            fade_bg.AddComponent(gfi);
            fade_bg.AddComponent(posFade);
            fade_bg.AddComponent(fder);

            construct.Add(fade_bg);
            #endregion

            #region Timer
            Entity timer = new Entity();
            // The timer's arguments pair event 5 with 5000 and event 6. Event 6 is the id every
            // entity here deletes on and every scene 5 entity appears on, so this timer links the
            // two scenes.
            EventTimerOnEvent eto = new EventTimerOnEvent(5, 5000, 6, false);

            // The timer removes itself on the same event 6 that it is paired with.
            DeleteOnEvent deleteTimer = new DeleteOnEvent(timer, 6);

            timer.AddComponent(deleteTimer);
            timer.AddComponent(eto);

            construct.Add(timer);
            #endregion

            return construct;
        }

        /// <summary>
        /// Built the same way as scene 4 but keyed one event later: its entities appear on event 6
        /// and are deleted on event 7.
        /// </summary>
        private static List<Entity> CutSceneIntroduction_Scene5()
        {
            List<Entity> construct = new List<Entity>();

            #region Flash Background
            Entity flash_bg = new Entity();

            PositionInformationComponent posFlash = new PositionInformationComponent();
            posFlash.Position = new Vector3(960, 1080, 0);

            // Uses the same 1 by 1 white quad technique as the scene 4 fade, here on FRONT3.
            Texture2D flash_texture = new Texture2D(Subsystems.Graphics.GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            flash_texture.SetData(new Color[] { new Color(1f, 1f, 1f, 1f) });
            GxStaticImage flsh = new GxStaticImage(posFlash, flash_texture, new Vector2(1920, 1080), flash_texture.Bounds, GRAPHICS_LAYER.FRONT3, true);
            flsh.Alpha = 0f;

            GxShowOnEvent showFlash = new GxShowOnEvent(flsh, 6);
            // The flash is shown and starts fading out on event 6, with 0 and 1000 as timing
            // values. The scene therefore opens on a full-screen white like scene 4's quad and
            // then clears to reveal the layers beneath.
            GxLinearFadeOutOnEvent gfo = new GxLinearFadeOutOnEvent(6, flsh, 0, 1000);

            DeleteOnEvent deleteEvFlash = new DeleteOnEvent(flash_bg, 7);

            flash_bg.AddComponent(showFlash);
            flash_bg.AddComponent(deleteEvFlash);
            flash_bg.AddComponent(gfo);
            flash_bg.AddComponent(posFlash);
            flash_bg.AddComponent(flsh);

            construct.Add(flash_bg);
            #endregion

            #region Back background
            Entity bg = new Entity();

            PositionInformationComponent posbg = new PositionInformationComponent();
            posbg.Position = new Vector3(960, 842, 0);

            // Uses the same centre and BACK2 layer as the scene 4 backdrop, so this image takes
            // its place on event 6.
            Texture2D backbg = Subsystems.Content.ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/bg");
            GxStaticImage gsi_backbg = new GxStaticImage(posbg, backbg, new Vector2(backbg.Width, backbg.Height), backbg.Bounds, GRAPHICS_LAYER.BACK2);
            gsi_backbg.Alpha = 0f;

            GxShowOnEvent showbg = new GxShowOnEvent(gsi_backbg, 6);

            DeleteOnEvent deleteBg = new DeleteOnEvent(bg, 7);

            bg.AddComponent(showbg);
            bg.AddComponent(deleteBg);
            bg.AddComponent(posbg);
            bg.AddComponent(gsi_backbg);

            construct.Add(bg);
            #endregion

            #region Crater
            Entity cr = new Entity();

            PositionInformationComponent poscr = new PositionInformationComponent();
            // x 935 puts the crater 25 pixels left of the 960 centre used by the other layers.
            poscr.Position = new Vector3(935, 842, 0);

            Texture2D crater = Subsystems.Content.ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene5/crater");
            GxStaticImage gsi_crater = new GxStaticImage(poscr, crater, new Vector2(crater.Width, crater.Height), crater.Bounds, GRAPHICS_LAYER.FRONT1);
            gsi_crater.Alpha = 0f;

            GxShowOnEvent showcr = new GxShowOnEvent(gsi_crater, 6);

            // Starts the IntroScene5 emitter from ParticleEmitterFactory on event 6, together with
            // the crater's show.
            ParticlesOnEvent partcr = new ParticlesOnEvent(6, ParticleEmitterFactory.IntroScene5);

            DeleteOnEvent deletecr = new DeleteOnEvent(cr, 7);

            cr.AddComponent(showcr);
            cr.AddComponent(partcr);
            cr.AddComponent(deletecr);
            cr.AddComponent(poscr);
            cr.AddComponent(gsi_crater);

            construct.Add(cr);
            #endregion

            #region Timer
            Entity timer = new Entity();
            // Pairs event 6 with 5000 and event 7, the id all scene 5 entities delete on,
            // repeating the scene 4 hand-off.
            EventTimerOnEvent eto = new EventTimerOnEvent(6, 5000, 7, false);

            DeleteOnEvent deleteTimer = new DeleteOnEvent(timer, 7);

            timer.AddComponent(deleteTimer);
            timer.AddComponent(eto);

            construct.Add(timer);
            #endregion

            return construct;
        }
    }
}
