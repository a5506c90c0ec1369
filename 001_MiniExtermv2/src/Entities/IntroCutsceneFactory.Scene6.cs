/*
 * Builds scene six of the intro cutscene as a list of ten entities whose behaviour is wired
 * entirely through event-keyed components rather than code that runs here. Every image starts at
 * alpha 0 and is tied to event 7, and every entity carries a DeleteOnEvent for event 8, so the
 * scene's content lives between those two events. The last entity is a timer keyed to event 7 that
 * yields event 8 after 29000, and that is what ends the scene. In between, a full-screen flash
 * fades, background and rock layers appear, five pairs of rock pieces slide outward and upward,
 * and five staged images fade in one after another under three subtitles. The method raises no
 * events itself; it only constructs components and returns the list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Content;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.AI;

namespace MiniExterm_v2.Entities
{
    public partial class IntroCutsceneFactory
    {
        /// <summary>
        /// Returns a fresh list on every call. The flash texture is created on
        /// GraphicsEngine.graphics.GraphicsDevice, so that device must already exist when this
        /// runs; all other textures come from ContentLoader by asset path.
        /// </summary>
        private static List<Entity> CutSceneIntroduction_Scene6()
        {
            // Entities are appended in region order: flash, background, rocks layer, five rock
            // pairs, the staged images with subtitles, then the end timer.
            List<Entity> entities = new List<Entity>();
            #region Background Flash
            Entity BackGroundFlash = new Entity();
            // The camera reset rides on the flash entity and listens for the same event 7 that
            // starts everything else, so it fires as the scene opens; it is discarded with the
            // flash on event 8.
            EVNTCameraResetOnEvent ResetCameraOnBackGround = new EVNTCameraResetOnEvent(7);
            BackGroundFlash.AddComponent(ResetCameraOnBackGround);

            PositionInformationComponent pic_BackGroundFlash = new PositionInformationComponent();
            // The flash is placed at y 1080, while the scene images below use y 842.
            pic_BackGroundFlash.Position = new Vector3(960, 1080, 0);
            BackGroundFlash.AddComponent(pic_BackGroundFlash);

            // A one-by-one texture built in code instead of loaded, so the flash needs no content
            // asset; the single pixel is stretched by the draw size given below.
            Texture2D flashBackground = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            // One Color element fills the one pixel; its alpha is full, and the flash's visibility
            // is driven through the component's Alpha instead.
            flashBackground.SetData(new Color[] { new Color(1f, 0.76f, 0.232f, 1f) });
            // Drawn at 1920 by 1080 instead of at the texture's own size, with the one-pixel
            // Bounds as source rectangle, on FRONT2, the same layer as the rocks image; the
            // trailing true is a flag none of the other images here pass.
            GxStaticImage flashImageComponent = new GxStaticImage(pic_BackGroundFlash, flashBackground, new Vector2(1920, 1080), flashBackground.Bounds, GRAPHICS_LAYER.FRONT2, true);
            // Starts fully transparent so nothing of the flash shows before event 7.
            flashImageComponent.Alpha = 0.0f;
            BackGroundFlash.AddComponent(flashImageComponent);

            // Show and fade-out both listen for event 7 on the same image component.
            GxShowOnEvent showComponentOnBackFlash = new GxShowOnEvent(flashImageComponent, 7);
            BackGroundFlash.AddComponent(showComponentOnBackFlash);

            // Its first timing value is 0, the earliest of any fade in this scene; the staged
            // images' fades start between 1000 and 17500.
            GxLinearFadeOutOnEvent fadeOutOnEvent = new GxLinearFadeOutOnEvent(7, flashImageComponent, 0, 1000);
            BackGroundFlash.AddComponent(fadeOutOnEvent);

            // Every entity in this scene gets one of these for event 8, the event the end timer
            // produces; it is handed its own owner so that entity can be removed as a whole.
            DeleteOnEvent DeleteBackGroundFlashOnSceneEnd = new DeleteOnEvent(BackGroundFlash, 8);
            BackGroundFlash.AddComponent(DeleteBackGroundFlashOnSceneEnd);

            entities.Add(BackGroundFlash);
            #endregion

            #region Scene Background Elements

            //Background Static Image
            Entity EBackgroundImage = new Entity();

            // The background, the rocks layer and the first staged image all sit at (960, 842, 0),
            // so these layers stack on one point.
            PositionInformationComponent picBackgroundImage = new PositionInformationComponent();
            picBackgroundImage.Position = new Vector3(960, 842, 0);
            EBackgroundImage.AddComponent(picBackgroundImage);

            Texture2D cut1 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/bg");
            // Size is taken from the texture itself, so the image is drawn at its native
            // dimensions; BACK2 places it behind the rock pieces and staged images.
            GxStaticImage backgroundScene1img = new GxStaticImage(picBackgroundImage, cut1, new Vector2(cut1.Width, cut1.Height), cut1.Bounds, GRAPHICS_LAYER.BACK2);
            // Hidden until event 7, like every image in the scene.
            backgroundScene1img.Alpha = 0.0f;
            EBackgroundImage.AddComponent(backgroundScene1img);

            GxShowOnEvent showComponentBackgroundImage = new GxShowOnEvent(backgroundScene1img, 7);
            EBackgroundImage.AddComponent(showComponentBackgroundImage);

            // Removes the background entity when event 8 arrives.
            DeleteOnEvent DeleteBackgroundImageOnSceneEnd = new DeleteOnEvent(EBackgroundImage, 8);
            EBackgroundImage.AddComponent(DeleteBackgroundImageOnSceneEnd);

            entities.Add(EBackgroundImage);

            // Rocks Background Static Image
            Entity BackRocks = new Entity();

            PositionInformationComponent picBackRocksImage = new PositionInformationComponent();
            picBackRocksImage.Position = new Vector3(960, 842, 0);
            BackRocks.AddComponent(picBackRocksImage);

            Texture2D cut1rocks = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/rocks");
            // Same position as the background but on FRONT2, the layer the flash also uses.
            GxStaticImage backgroundScene1Rocksimg = new GxStaticImage(picBackRocksImage, cut1rocks, new Vector2(cut1rocks.Width, cut1rocks.Height), cut1rocks.Bounds, GRAPHICS_LAYER.FRONT2);
            backgroundScene1Rocksimg.Alpha = 0.0f;
            BackRocks.AddComponent(backgroundScene1Rocksimg);

            GxShowOnEvent showComponentBackgroundRocksImage = new GxShowOnEvent(backgroundScene1Rocksimg, 7);
            BackRocks.AddComponent(showComponentBackgroundRocksImage);

            DeleteOnEvent DeleteBackgroundRocksImageOnSceneEnd = new DeleteOnEvent(BackRocks, 8);
            BackRocks.AddComponent(DeleteBackgroundRocksImageOnSceneEnd);

            // The particle effect listens for event 7 and takes its emitter from
            // ParticleEmitterFactory.IntroScene6; it belongs to the rocks entity, which the
            // event-8 DeleteOnEvent above targets.
            ParticlesOnEvent BackRocksParticles = new ParticlesOnEvent(7, ParticleEmitterFactory.IntroScene6);
            BackRocks.AddComponent(BackRocksParticles);
            entities.Add(BackRocks);

            #endregion

            #region Particle Rocks

            #region set 1

            // Each rock set puts both halves of a pair on one entity: two positions, two images,
            // two show components and two movements, so a single DeleteOnEvent clears the pair.
            Entity BackParticleRock1Right = new Entity();
            PositionInformationComponent picBackParticleRock1Right = new PositionInformationComponent();
            PositionInformationComponent picBackParticleRock1Left = new PositionInformationComponent();

            // Set 1 starts at y 1080 with x 617 and 1202; sets 1 and 2 sit nearer the centre than
            // sets 3 to 5.
            picBackParticleRock1Left.Position = new Vector3(617, 1080, 0);
            picBackParticleRock1Right.Position = new Vector3(1202, 1080, 0);
            BackParticleRock1Right.AddComponent(picBackParticleRock1Left);
            BackParticleRock1Right.AddComponent(picBackParticleRock1Right);

            Texture2D backrocks1img1 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/rock_particle1_left");
            Texture2D backrocks1img2 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/rock_particle1_right");
            // Set 1 draws on MAIN; set 2 uses BACK1 and sets 3 to 5 use FRONT1, so the pairs are
            // spread across depths.
            GxStaticImage backgroundscene1rock1Left = new GxStaticImage(picBackParticleRock1Left, backrocks1img1, new Vector2(backrocks1img1.Width, backrocks1img1.Height), backrocks1img1.Bounds, GRAPHICS_LAYER.MAIN);
            GxStaticImage backgroundscene1rock1Right = new GxStaticImage(picBackParticleRock1Right, backrocks1img2, new Vector2(backrocks1img2.Width, backrocks1img2.Height), backrocks1img2.Bounds, GRAPHICS_LAYER.MAIN);
            // Both halves hidden until event 7.
            backgroundscene1rock1Left.Alpha = 0.0f;
            backgroundscene1rock1Right.Alpha = 0.0f;
            BackParticleRock1Right.AddComponent(backgroundscene1rock1Left);
            BackParticleRock1Right.AddComponent(backgroundscene1rock1Right);

            GxShowOnEvent showComponentRock1BackgroundRocksImageLeft = new GxShowOnEvent(backgroundscene1rock1Left, 7);
            GxShowOnEvent showComponentRock1BackgroundRocksImageRight = new GxShowOnEvent(backgroundscene1rock1Right, 7);

            // The end point is read from Position at this moment, so the position must be set
            // first; the left piece goes from (617, 1080, 0) to (417, -50, 0), 200 further left
            // and up past the top edge. The start argument is a copy, since Vector3 is a struct.
            EventLinearMovement bpr1l = new EventLinearMovement(BackParticleRock1Right, 7, picBackParticleRock1Left, picBackParticleRock1Left.Position, new Vector3(picBackParticleRock1Left.Position.X - 200, -50, 0), 0, 2000, false, false, true);
            // The right piece mirrors the offset, going from (1202, 1080, 0) to (1402, -50, 0);
            // its second timing value is 6000 against 2000 for the left piece.
            EventLinearMovement bpr1r = new EventLinearMovement(BackParticleRock1Right, 7, picBackParticleRock1Right, picBackParticleRock1Right.Position, new Vector3(picBackParticleRock1Right.Position.X + 200, -50, 0), 0, 6000, false, false, true);

            BackParticleRock1Right.AddComponent(showComponentRock1BackgroundRocksImageLeft);
            BackParticleRock1Right.AddComponent(showComponentRock1BackgroundRocksImageRight);
            BackParticleRock1Right.AddComponent(bpr1l);
            BackParticleRock1Right.AddComponent(bpr1r);

            // One deletion clears both halves of the pair.
            DeleteOnEvent DeleteRock1OnSceneEnd = new DeleteOnEvent(BackParticleRock1Right, 8);
            BackParticleRock1Right.AddComponent(DeleteRock1OnSceneEnd);

            entities.Add(BackParticleRock1Right);
            #endregion

            #region set2

            Entity BackParticleRock2Right = new Entity();
            PositionInformationComponent picBackParticleRock2Right = new PositionInformationComponent();
            PositionInformationComponent picBackParticleRock2Left = new PositionInformationComponent();

            // Set 2 starts at x 658 and 1161.
            picBackParticleRock2Left.Position = new Vector3(658, 1080, 0);
            picBackParticleRock2Right.Position = new Vector3(1161, 1080, 0);
            BackParticleRock2Right.AddComponent(picBackParticleRock2Left);
            BackParticleRock2Right.AddComponent(picBackParticleRock2Right);

            Texture2D backrocks2img1 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/rock_particle2_left");
            Texture2D backrocks2img2 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/rock_particle2_right");
            GxStaticImage backgroundscene1rock2Left = new GxStaticImage(picBackParticleRock2Left, backrocks2img1, new Vector2(backrocks2img1.Width, backrocks2img1.Height), backrocks2img1.Bounds, GRAPHICS_LAYER.BACK1);
            GxStaticImage backgroundscene1rock2Right = new GxStaticImage(picBackParticleRock2Right, backrocks2img2, new Vector2(backrocks2img2.Width, backrocks2img2.Height), backrocks2img2.Bounds, GRAPHICS_LAYER.BACK1);
            backgroundscene1rock2Left.Alpha = 0.0f;
            backgroundscene1rock2Right.Alpha = 0.0f;
            BackParticleRock2Right.AddComponent(backgroundscene1rock2Left);
            BackParticleRock2Right.AddComponent(backgroundscene1rock2Right);

            GxShowOnEvent showComponentRock2BackgroundRocksImageLeft = new GxShowOnEvent(backgroundscene1rock2Left, 7);
            GxShowOnEvent showComponentRock2BackgroundRocksImageRight = new GxShowOnEvent(backgroundscene1rock2Right, 7);

            // Left goes from (658, 1080, 0) to (458, -50, 0) and right from (1161, 1080, 0) to
            // (1361, -50, 0); timing values 3000 and 7000.
            EventLinearMovement bpr2l = new EventLinearMovement(BackParticleRock2Right, 7, picBackParticleRock2Left, picBackParticleRock2Left.Position, new Vector3(picBackParticleRock2Left.Position.X - 200, -50, 0), 0, 3000, false, false, true);
            EventLinearMovement bpr2r = new EventLinearMovement(BackParticleRock2Right, 7, picBackParticleRock2Right, picBackParticleRock2Right.Position, new Vector3(picBackParticleRock2Right.Position.X + 200, -50, 0), 0, 7000, false, false, true);

            BackParticleRock2Right.AddComponent(showComponentRock2BackgroundRocksImageLeft);
            BackParticleRock2Right.AddComponent(showComponentRock2BackgroundRocksImageRight);
            BackParticleRock2Right.AddComponent(bpr2l);
            BackParticleRock2Right.AddComponent(bpr2r);

            DeleteOnEvent DeleteRock2OnSceneEnd = new DeleteOnEvent(BackParticleRock2Right, 8);
            BackParticleRock2Right.AddComponent(DeleteRock2OnSceneEnd);

            entities.Add(BackParticleRock2Right);
            #endregion

            #region set 3

            // Sets 3 to 5 construct every component first and add them afterwards, with the
            // position components added last; the images and movements already hold references to
            // those positions from construction.
            Entity BackParticleRock3Right = new Entity();
            PositionInformationComponent picBackParticleRock3Right = new PositionInformationComponent();
            PositionInformationComponent picBackParticleRock3Left = new PositionInformationComponent();

            // Sets 3 to 5 sit further out, x 261 to 358 on the left and 1479 to 1579 on the right.
            picBackParticleRock3Left.Position = new Vector3(279, 1080, 0);
            picBackParticleRock3Right.Position = new Vector3(1560, 1080, 0);

            Texture2D backrocks3img1 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/rock_particle3_left");
            Texture2D backrocks3img2 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/rock_particle3_right");
            GxStaticImage backgroundscene1rock3Left = new GxStaticImage(picBackParticleRock3Left, backrocks3img1, new Vector2(backrocks3img1.Width, backrocks3img1.Height), backrocks3img1.Bounds, GRAPHICS_LAYER.FRONT1);
            GxStaticImage backgroundscene1rock3Right = new GxStaticImage(picBackParticleRock3Right, backrocks3img2, new Vector2(backrocks3img2.Width, backrocks3img2.Height), backrocks3img2.Bounds, GRAPHICS_LAYER.FRONT1);
            backgroundscene1rock3Left.Alpha = 0.0f;
            backgroundscene1rock3Right.Alpha = 0.0f;

            GxShowOnEvent showComponentRock3BackgroundRocksImageLeft = new GxShowOnEvent(backgroundscene1rock3Left, 7);
            GxShowOnEvent showComponentRock3BackgroundRocksImageRight = new GxShowOnEvent(backgroundscene1rock3Right, 7);

            // Left goes from (279, 1080, 0) to (79, -50, 0) and right from (1560, 1080, 0) to
            // (1760, -50, 0); timing values 4000 and 8000.
            EventLinearMovement bpr3l = new EventLinearMovement(BackParticleRock3Right, 7, picBackParticleRock3Left, picBackParticleRock3Left.Position, new Vector3(picBackParticleRock3Left.Position.X - 200, -50, 0), 0, 4000, false, false, true);
            EventLinearMovement bpr3r = new EventLinearMovement(BackParticleRock3Right, 7, picBackParticleRock3Right, picBackParticleRock3Right.Position, new Vector3(picBackParticleRock3Right.Position.X + 200, -50, 0), 0, 8000, false, false, true);

            DeleteOnEvent DeleteRock3OnSceneEnd = new DeleteOnEvent(BackParticleRock3Right, 8);
            BackParticleRock3Right.AddComponent(DeleteRock3OnSceneEnd);

            BackParticleRock3Right.AddComponent(backgroundscene1rock3Left);
            BackParticleRock3Right.AddComponent(backgroundscene1rock3Right);
            BackParticleRock3Right.AddComponent(showComponentRock3BackgroundRocksImageLeft);
            BackParticleRock3Right.AddComponent(showComponentRock3BackgroundRocksImageRight);
            BackParticleRock3Right.AddComponent(bpr3l);
            BackParticleRock3Right.AddComponent(bpr3r);
            BackParticleRock3Right.AddComponent(picBackParticleRock3Left);
            BackParticleRock3Right.AddComponent(picBackParticleRock3Right);

            entities.Add(BackParticleRock3Right);
            #endregion

            #region set 4

            Entity BackParticleRock4Right = new Entity();
            PositionInformationComponent picBackParticleRock4Right = new PositionInformationComponent();
            PositionInformationComponent picBackParticleRock4Left = new PositionInformationComponent();

            // Set 4 starts at x 358 and 1479.
            picBackParticleRock4Left.Position = new Vector3(358, 1080, 0);
            picBackParticleRock4Right.Position = new Vector3(1479, 1080, 0);

            Texture2D backrocks4img1 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/rock_particle4_left");
            Texture2D backrocks4img2 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/rock_particle4_right");
            GxStaticImage backgroundscene1rock4Left = new GxStaticImage(picBackParticleRock4Left, backrocks4img1, new Vector2(backrocks4img1.Width, backrocks4img1.Height), backrocks4img1.Bounds, GRAPHICS_LAYER.FRONT1);
            GxStaticImage backgroundscene1rock4Right = new GxStaticImage(picBackParticleRock4Right, backrocks4img2, new Vector2(backrocks4img2.Width, backrocks4img2.Height), backrocks4img2.Bounds, GRAPHICS_LAYER.FRONT1);
            backgroundscene1rock4Left.Alpha = 0.0f;
            backgroundscene1rock4Right.Alpha = 0.0f;

            GxShowOnEvent showComponentRock4BackgroundRocksImageLeft = new GxShowOnEvent(backgroundscene1rock4Left, 7);
            GxShowOnEvent showComponentRock4BackgroundRocksImageRight = new GxShowOnEvent(backgroundscene1rock4Right, 7);

            // Left goes from (358, 1080, 0) to (158, -50, 0) and right from (1479, 1080, 0) to
            // (1679, -50, 0); timing values 5000 and 9000.
            EventLinearMovement bpr4l = new EventLinearMovement(BackParticleRock4Right, 7, picBackParticleRock4Left, picBackParticleRock4Left.Position, new Vector3(picBackParticleRock4Left.Position.X - 200, -50, 0), 0, 5000, false, false, true);
            EventLinearMovement bpr4r = new EventLinearMovement(BackParticleRock4Right, 7, picBackParticleRock4Right, picBackParticleRock4Right.Position, new Vector3(picBackParticleRock4Right.Position.X + 200, -50, 0), 0, 9000, false, false, true);

            DeleteOnEvent DeleteRock4OnSceneEnd = new DeleteOnEvent(BackParticleRock4Right, 8);
            BackParticleRock4Right.AddComponent(DeleteRock4OnSceneEnd);

            BackParticleRock4Right.AddComponent(backgroundscene1rock4Left);
            BackParticleRock4Right.AddComponent(backgroundscene1rock4Right);
            BackParticleRock4Right.AddComponent(showComponentRock4BackgroundRocksImageLeft);
            BackParticleRock4Right.AddComponent(showComponentRock4BackgroundRocksImageRight);
            BackParticleRock4Right.AddComponent(bpr4l);
            BackParticleRock4Right.AddComponent(bpr4r);
            BackParticleRock4Right.AddComponent(picBackParticleRock4Left);
            BackParticleRock4Right.AddComponent(picBackParticleRock4Right);

            entities.Add(BackParticleRock4Right);
            #endregion

            #region set 5

            Entity BackParticleRock5Right = new Entity();
            PositionInformationComponent picBackParticleRock5Right = new PositionInformationComponent();
            PositionInformationComponent picBackParticleRock5Left = new PositionInformationComponent();

            // Set 5 starts at x 261 and 1579, the outermost pair.
            picBackParticleRock5Left.Position = new Vector3(261, 1080, 0);
            picBackParticleRock5Right.Position = new Vector3(1579, 1080, 0);

            Texture2D backrocks5img1 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/rock_particle5_left");
            Texture2D backrocks5img2 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/rock_particle5_right");
            GxStaticImage backgroundscene1rock5Left = new GxStaticImage(picBackParticleRock5Left, backrocks5img1, new Vector2(backrocks5img1.Width, backrocks5img1.Height), backrocks5img1.Bounds, GRAPHICS_LAYER.FRONT1);
            GxStaticImage backgroundscene1rock5Right = new GxStaticImage(picBackParticleRock5Right, backrocks5img2, new Vector2(backrocks5img2.Width, backrocks5img2.Height), backrocks5img2.Bounds, GRAPHICS_LAYER.FRONT1);
            backgroundscene1rock5Left.Alpha = 0.0f;
            backgroundscene1rock5Right.Alpha = 0.0f;

            GxShowOnEvent showComponentRock5BackgroundRocksImageLeft = new GxShowOnEvent(backgroundscene1rock5Left, 7);
            GxShowOnEvent showComponentRock5BackgroundRocksImageRight = new GxShowOnEvent(backgroundscene1rock5Right, 7);

            // Left goes from (261, 1080, 0) to (61, -50, 0) and right from (1579, 1080, 0) to
            // (1779, -50, 0); across sets 1 to 4 the left timing steps 2000 to 5000 and the right
            // 6000 to 9000, while here they are 6000 and 1500.
            EventLinearMovement bpr5l = new EventLinearMovement(BackParticleRock5Right, 7, picBackParticleRock5Left, picBackParticleRock5Left.Position, new Vector3(picBackParticleRock5Left.Position.X - 200, -50, 0), 0, 6000, false, false, true);
            EventLinearMovement bpr5r = new EventLinearMovement(BackParticleRock5Right, 7, picBackParticleRock5Right, picBackParticleRock5Right.Position, new Vector3(picBackParticleRock5Right.Position.X + 200, -50, 0), 0, 1500, false, false, true);

            DeleteOnEvent DeleteRock5OnSceneEnd = new DeleteOnEvent(BackParticleRock5Right, 8);
            BackParticleRock5Right.AddComponent(DeleteRock5OnSceneEnd);

            BackParticleRock5Right.AddComponent(backgroundscene1rock5Left);
            BackParticleRock5Right.AddComponent(backgroundscene1rock5Right);
            BackParticleRock5Right.AddComponent(showComponentRock5BackgroundRocksImageLeft);
            BackParticleRock5Right.AddComponent(showComponentRock5BackgroundRocksImageRight);
            BackParticleRock5Right.AddComponent(bpr5l);
            BackParticleRock5Right.AddComponent(bpr5r);
            BackParticleRock5Right.AddComponent(picBackParticleRock5Left);
            BackParticleRock5Right.AddComponent(picBackParticleRock5Right);

            entities.Add(BackParticleRock5Right);
            #endregion


            #endregion



            #region King Goo Particle UI
            // King Goo UI

            Entity BackGroundParticle = new Entity();

            // Six positions but five images: the first five anchor one image each, and the sixth
            // has no image of its own.
            PositionInformationComponent pic_BackGroundParticle1 = new PositionInformationComponent();
            PositionInformationComponent pic_BackGroundParticle2 = new PositionInformationComponent();
            PositionInformationComponent pic_BackGroundParticle3 = new PositionInformationComponent();
            PositionInformationComponent pic_BackGroundParticle4 = new PositionInformationComponent();
            PositionInformationComponent pic_BackGroundParticle5 = new PositionInformationComponent();
            PositionInformationComponent pic_BackGroundParticle6 = new PositionInformationComponent();

            // The five image positions step up by one pixel each, y 842 down to 838, all at x 960.
            pic_BackGroundParticle1.Position = new Vector3(960, 842, 0);
            pic_BackGroundParticle2.Position = new Vector3(960, 841, 0);
            pic_BackGroundParticle3.Position = new Vector3(960, 840, 0);
            pic_BackGroundParticle4.Position = new Vector3(960, 839, 0);
            pic_BackGroundParticle5.Position = new Vector3(960, 838, 0);
            // Derived from the first position: (960, 842, 0) plus (0, 100, 0) gives (960, 942, 0).
            pic_BackGroundParticle6.Position = pic_BackGroundParticle1.Position + new Vector3(0, 100, 0);


            Texture2D cut1p1 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/king_1");
            Texture2D cut1p2 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/king_2");
            Texture2D cut1p3 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/king_3");
            Texture2D cut1p4 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/king_4");
            Texture2D cut1p5 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene6/king_5");
   

            // Images 1 to 4 draw on BACK1 and image 5 on MAIN.
            GxStaticImage s6imgp1 = new GxStaticImage(pic_BackGroundParticle1, cut1p1, new Vector2(cut1p1.Width, cut1p1.Height), cut1p1.Bounds, GRAPHICS_LAYER.BACK1);
            GxStaticImage s6imgp2 = new GxStaticImage(pic_BackGroundParticle2, cut1p2, new Vector2(cut1p2.Width, cut1p2.Height), cut1p2.Bounds, GRAPHICS_LAYER.BACK1);
            GxStaticImage s6imgp3 = new GxStaticImage(pic_BackGroundParticle3, cut1p3, new Vector2(cut1p3.Width, cut1p3.Height), cut1p3.Bounds, GRAPHICS_LAYER.BACK1);
            GxStaticImage s6imgp4 = new GxStaticImage(pic_BackGroundParticle4, cut1p4, new Vector2(cut1p4.Width, cut1p4.Height), cut1p4.Bounds, GRAPHICS_LAYER.BACK1);
            GxStaticImage s6imgp5 = new GxStaticImage(pic_BackGroundParticle5, cut1p5, new Vector2(cut1p5.Width, cut1p5.Height), cut1p5.Bounds, GRAPHICS_LAYER.MAIN);

            // All five hidden until their fade-ins run.
            s6imgp1.Alpha = 0.0f;
            s6imgp2.Alpha = 0.0f;
            s6imgp3.Alpha = 0.0f;
            s6imgp4.Alpha = 0.0f;
            s6imgp5.Alpha = 0.0f;

            // The fade-ins are staggered: first values 1000, 5000, 9000, 13000 and 17000, stepping
            // by 4000, each with 3000 as its second value.
            GxLinearFadeInOnEvent particle1 = new GxLinearFadeInOnEvent(7, s6imgp1, 1000, 3000);
            GxLinearFadeInOnEvent particle2 = new GxLinearFadeInOnEvent(7, s6imgp2, 5000, 3000);
            GxLinearFadeInOnEvent particle3 = new GxLinearFadeInOnEvent(7, s6imgp3, 9000, 3000);
            GxLinearFadeInOnEvent particle4 = new GxLinearFadeInOnEvent(7, s6imgp4, 13000, 3000);
            GxLinearFadeInOnEvent particle5 = new GxLinearFadeInOnEvent(7, s6imgp5, 17000, 3000);

            // Fade-out first values are 5000, 9500, 13500 and 17500, each with 2000, and each
            // equals or follows by 500 the fade-in start of the next image (5000 against 5000,
            // 9500 against 9000), so neighbouring images overlap. Image 5 has no fade-out and
            // stays until the entity is deleted on event 8.
            GxLinearFadeOutOnEvent particle1fo = new GxLinearFadeOutOnEvent(7, s6imgp1, 5000, 2000);
            GxLinearFadeOutOnEvent particle2fo = new GxLinearFadeOutOnEvent(7, s6imgp2, 9500, 2000);
            GxLinearFadeOutOnEvent particle3fo = new GxLinearFadeOutOnEvent(7, s6imgp3, 13500, 2000);
            GxLinearFadeOutOnEvent particle4fo = new GxLinearFadeOutOnEvent(7, s6imgp4, 17500, 2000);

            // The subtitles are attached to this same entity, so they go with its event-8
            // deletion; their number pairs are 9000 to 12500, 13000 to 20500 and 21000 to 29500,
            // rising without overlap.
            CommonEntityFactory.AddSubtitle(BackGroundParticle, "King Goo: Cower mortals, for I have arrived!", 7, 9000, 12500);
            CommonEntityFactory.AddSubtitle(BackGroundParticle, "King Goo: I am the most powerful being in the universe, no one can stand against me!", 7, 13000, 20500);
            CommonEntityFactory.AddSubtitle(BackGroundParticle, "King Goo: Your planet is now mine!", 7, 21000, 29500);

            // Removes all staged images, fades and subtitles together on event 8.
            DeleteOnEvent DeleteBackGroundParticles = new DeleteOnEvent(BackGroundParticle, 8);
            BackGroundParticle.AddComponent(DeleteBackGroundParticles);

            // Positions are added before the images that draw from them, then the fade-ins, then
            // the fade-outs.
            BackGroundParticle.AddComponent(pic_BackGroundParticle1);
            BackGroundParticle.AddComponent(pic_BackGroundParticle2);
            BackGroundParticle.AddComponent(pic_BackGroundParticle3);
            BackGroundParticle.AddComponent(pic_BackGroundParticle4);
            BackGroundParticle.AddComponent(pic_BackGroundParticle5);

            BackGroundParticle.AddComponent(s6imgp1);
            BackGroundParticle.AddComponent(s6imgp2);
            BackGroundParticle.AddComponent(s6imgp3);
            BackGroundParticle.AddComponent(s6imgp4);
            BackGroundParticle.AddComponent(s6imgp5);

            BackGroundParticle.AddComponent(particle1);
            BackGroundParticle.AddComponent(particle2);
            BackGroundParticle.AddComponent(particle3);
            BackGroundParticle.AddComponent(particle4);
            BackGroundParticle.AddComponent(particle5);

            BackGroundParticle.AddComponent(particle1fo);
            BackGroundParticle.AddComponent(particle2fo);
            BackGroundParticle.AddComponent(particle3fo);
            BackGroundParticle.AddComponent(particle4fo);

            BackGroundParticle.AddComponent(pic_BackGroundParticle6); //For the Subtitles Sake
            entities.Add(BackGroundParticle);

            #region Scene generic stuff

            // The timer lives on its own entity so the other entities need no knowledge of when
            // the scene ends.
            Entity EndEventTimer = new Entity();
            // Listens for event 7 and, after 29000, yields event 8, the event every DeleteOnEvent
            // in this scene waits for, including the one on this timer entity.
            EventTimerOnEvent EndIntro = new EventTimerOnEvent(7, 29000, 8, false);
            DeleteOnEvent DeleteEndTimer = new DeleteOnEvent(EndEventTimer, 8);
            EndEventTimer.AddComponent(DeleteEndTimer);

            EndEventTimer.AddComponent(EndIntro);
            entities.Add(EndEventTimer);
            #endregion

            #endregion

            // Ten entities in total; the caller is left to register them and raise event 7.
            return entities;
        }
    }
}
