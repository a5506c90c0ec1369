/*
 * Builds ready-made entities for screens and levels: full-screen images and colour fades, timed
 * subtitles, fading menu buttons, a button carried in and out by animated flies along spline
 * paths, letterbox bars, the mouse cursor and the end-of-level banner. Most builders follow one
 * pattern: create an Entity and a PositionInformationComponent, build graphics, input, audio or
 * movement components that take that position component, add them all with AddComponent, and
 * return the entity. Timing comes from fade, show, delete and movement components configured with
 * start times, delays or integer trigger ids. AddSubtitle is the exception: it adds components to
 * an entity the caller already has and returns nothing.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Utilities;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Subsystems;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Components.Triggers;

namespace MiniExterm_v2.Entities
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share nothing through the class itself;
    /// each builder creates its own components apart from the position component and texture that
    /// CreateFlyButton receives from its caller.
    /// </summary>
    public class CommonEntityFactory
    {
        /// <summary>
        /// Full-screen backdrop from a content image. The texture is loaded by asset name and its
        /// whole bounds are drawn on BACK3 at a fixed 1920 by 1080 size, so an image of any other
        /// size is still given that size.
        /// </summary>
        public static Entity Background(string image)
        {
            Entity entity = new Entity();

            #region Components
            // Horizontally centred and placed at the virtual height. The same position and 1920 by
            // 1080 size recur in every full-screen builder in this class, so a change to one
            // should be made to all of them.
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = new Vector3(
    GraphicsEngine.VIRTUAL_WIDTH / 2f,
    GraphicsEngine.VIRTUAL_HEIGHT,
    0);


            // Loaded through ContentLoader, so image is a content asset name; the texture's own
            // bounds are used below as the source rectangle.
            Texture2D tex = ContentLoader.Load<Texture2D>(image);
            
            GxStaticImage staticImage = new GxStaticImage(
                posInfo,
                tex,
                new Vector2(1920, 1080),
                tex.Bounds,
                GRAPHICS_LAYER.BACK3);

            #endregion

            #region Add Components
            entity.AddComponent(posInfo);
            entity.AddComponent(staticImage);
            #endregion

            return entity;
            
        }

        /// <summary>
        /// Full-screen colour that starts opaque and fades away on FRONT3. Alpha is set to 1, and
        /// GxLinearFadeOut receives the image with start and duration as given. Example:
        /// FadeFromColor(0, 1000, Color.Black) builds a black cover whose fade starts at 0 and
        /// lasts 1000 in GxLinearFadeOut's time unit.
        /// </summary>
        public static Entity FadeFromColor(int start, int duration, Color color)
        {
            Entity entity = new Entity();

            #region Components

            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = new Vector3(
                GraphicsEngine.VIRTUAL_WIDTH / 2f,
                GraphicsEngine.VIRTUAL_HEIGHT,
                0);

            // A 1 by 1 texture holding the single colour. Its one-pixel bounds are paired below
            // with a 1920 by 1080 size. Each call creates a new texture on the graphics device.
            Texture2D tex = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Color[] imageData = { color };
            tex.SetData(imageData); 

            GxStaticImage si = new GxStaticImage(
                posInfo,
                tex,
                new Vector2(1920, 1080),
                tex.Bounds,
                GRAPHICS_LAYER.FRONT3,
                true);

            // Opaque at creation, the counterpart of the alpha of 0 used by the fade-to builders.
            si.Alpha = 1f;

            GxLinearFadeOut fadeFromColor = new GxLinearFadeOut(
                si,
                start,
                duration);

            #endregion

            #region Add Components

            entity.AddComponent(fadeFromColor);
            entity.AddComponent(posInfo);
            entity.AddComponent(si);
            #endregion

            return entity;

        }

        /// <summary>
        /// Same as FadeFromColor except that the image is drawn on OVERLAY4 instead of FRONT3 and
        /// the fade is flagged as a system component.
        /// </summary>
        public static Entity FadeFromColorOverlay(int start, int duration, Color color)
        {
            Entity entity = new Entity();

            #region Components

            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = new Vector3(
                GraphicsEngine.VIRTUAL_WIDTH / 2f,
                GraphicsEngine.VIRTUAL_HEIGHT,
                0);

            Texture2D tex = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Color[] imageData = { color };
            tex.SetData(imageData);

            GxStaticImage si = new GxStaticImage(
                posInfo,
                tex,
                new Vector2(1920, 1080),
                tex.Bounds,
                GRAPHICS_LAYER.OVERLAY4,
                true);

            si.Alpha = 1f;

            GxLinearFadeOut fadeFromColor = new GxLinearFadeOut(
                si,
                start,
                duration);

            // FadeFromColor leaves this flag unset; it is the only difference in how the two fades
            // are configured.
            fadeFromColor.IsSystemComponent = true;

            #endregion

            #region Add Components

            entity.AddComponent(fadeFromColor);
            entity.AddComponent(posInfo);
            entity.AddComponent(si);
            #endregion

            return entity;

        }

        /// <summary>
        /// Adds a timed subtitle to an existing entity. One trigger id drives both a fade-in after
        /// showDelay and a fade-out after hideDelay, each given 500 as its duration. Because both
        /// fades are built from the same trigger, a hideDelay below showDelay + 500 starts the
        /// fade-out before the fade-in has had its full 500.
        /// </summary>
        public static void AddSubtitle(Entity entity, string dialog, int trigger, int showDelay, int hideDelay)
        {
            // The text gets its own position component, which is not added to the entity. Its Y is
            // VIRTUAL_HEIGHT - 238 + 100, which is 138 below the virtual height; 238 is also the
            // bar height used by WideScreenBars.
            var text = new GxText(
                new PositionInformationComponent()
                {
                    Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f,
                        GraphicsEngine.VIRTUAL_HEIGHT - 238f,
                        0) + new Vector3(0, 100, 0)
                },
                GRAPHICS_LAYER.OVERLAY2,
                dialog,
                new Rectangle(0, 20, 1820, 100),
                Color.White,
                false,
                true,
                false,
                true);
            // Hidden at creation; only the fade-in on the trigger raises it.
            text.Alpha = 0f;
            entity.AddComponent(text);
            var show = new GxLinearFadeInOnEvent(trigger, text, showDelay, 500);
            entity.AddComponent(show);
            var hide = new GxLinearFadeOutOnEvent(trigger, text, hideDelay, 500);
            entity.AddComponent(hide);
        }

        /// <summary>
        /// Reverse of FadeFromColor on FRONT3: the colour starts at alpha 0 and GxLinearFadeIn
        /// raises it with start and duration as given. The fade is not flagged as a system
        /// component.
        /// </summary>
        public static Entity FadeToColor(int start, int duration, Color color)
        {
            Entity entity = new Entity();

            #region Components

            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = new Vector3(
                GraphicsEngine.VIRTUAL_WIDTH / 2f,
                GraphicsEngine.VIRTUAL_HEIGHT,
                0);

            Texture2D tex = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Color[] imageData = { color };
            tex.SetData(imageData);

            GxStaticImage si = new GxStaticImage(
                posInfo,
                tex,
                new Vector2(1920, 1080),
                tex.Bounds,
                GRAPHICS_LAYER.FRONT3,
                true);

            // Transparent at creation so the fade-in works up from nothing.
            si.Alpha = 0f;

            GxLinearFadeIn fadeToColor = new GxLinearFadeIn(
                si,
                start,
                duration);

            #endregion

            #region Add Components

            entity.AddComponent(fadeToColor);
            entity.AddComponent(posInfo);
            entity.AddComponent(si);
            #endregion

            return entity;


        }

        /// <summary>
        /// Overlay version of FadeToColor, drawn on OVERLAY4. Unlike FadeFromColorOverlay and the
        /// layer overload of FadeToColor, its fade is not flagged as a system component.
        /// </summary>
        public static Entity FadeToColorOverlay(int start, int duration, Color color)
        {
            Entity entity = new Entity();

            #region Components

            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = new Vector3(
                GraphicsEngine.VIRTUAL_WIDTH / 2f,
                GraphicsEngine.VIRTUAL_HEIGHT,
                0);

            Texture2D tex = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Color[] imageData = { color };
            tex.SetData(imageData);

            GxStaticImage si = new GxStaticImage(
                posInfo,
                tex,
                new Vector2(1920, 1080),
                tex.Bounds,
                GRAPHICS_LAYER.OVERLAY4,
                true);

            si.Alpha = 0f;

            GxLinearFadeIn fadeToColor = new GxLinearFadeIn(
                si,
                start,
                duration);

            #endregion

            #region Add Components

            entity.AddComponent(fadeToColor);
            entity.AddComponent(posInfo);
            entity.AddComponent(si);
            #endregion

            return entity;


        }

        /// <summary>
        /// Event-driven fade to colour on FRONT3. The fade is tied to startTrigger through
        /// GxLinearFadeInOnEvent with start and duration, and DeleteOnEvent, given the entity
        /// itself and deleteTrigger, ties removal of the whole entity to a second id.
        /// </summary>
        public static Entity FadeToColor(int startTrigger, int deleteTrigger, int start, int duration, Color color)
        {
            Entity entity = new Entity();

            #region Components
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = new Vector3(
                GraphicsEngine.VIRTUAL_WIDTH / 2f,
                GraphicsEngine.VIRTUAL_HEIGHT,
                0);

            Texture2D tex = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Color[] imageData = { color };
            tex.SetData(imageData);

            GxStaticImage si = new GxStaticImage(
                posInfo,
                tex,
                new Vector2(1920, 1080),
                tex.Bounds,
                GRAPHICS_LAYER.FRONT3,
                true);

            si.Alpha = 0f;

            GxLinearFadeInOnEvent fadeToColor = new GxLinearFadeInOnEvent(
                startTrigger,
                si,
                start,
                duration);

            #endregion

            #region Add Components
            // DeleteOnEvent receives the entity it belongs to, so the entity has to exist before
            // this component is made, as it does here.
            entity.AddComponent(new DeleteOnEvent(entity, deleteTrigger));
            entity.AddComponent(fadeToColor);
            entity.AddComponent(posInfo);
            entity.AddComponent(si);
            #endregion

            return entity;
        }

        /// <summary>
        /// Fade to colour on a caller-chosen layer with the fade flagged as a system component;
        /// otherwise built the same way as FadeToColor(start, duration, color).
        /// </summary>
        public static Entity FadeToColor(GRAPHICS_LAYER layer, int start, int duration, Color color)
        {
            Entity entity = new Entity();

            #region Components

            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = new Vector3(
                GraphicsEngine.VIRTUAL_WIDTH / 2f,
                GraphicsEngine.VIRTUAL_HEIGHT,
                0);

            Texture2D tex = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Color[] imageData = { color };
            tex.SetData(imageData);

            GxStaticImage si = new GxStaticImage(
                posInfo,
                tex,
                new Vector2(1920, 1080),
                tex.Bounds,
                layer,
                true);

            si.Alpha = 0f;

            GxLinearFadeIn fadeToColor = new GxLinearFadeIn(
                si,
                start,
                duration);

            fadeToColor.IsSystemComponent = true;

            #endregion

            #region Add Components

            entity.AddComponent(fadeToColor);
            entity.AddComponent(posInfo);
            entity.AddComponent(si);
            #endregion

            return entity;

        }

        /// <summary>
        /// Menu button that fades in. The image starts at alpha 0 and fades from startTime over
        /// fadeTime, while InButtonPressNextScreen uses the same position component, the texture's
        /// own width and height, a zero offset, the target screen and the audio name.
        /// </summary>
        public static Entity FadeInButton(
            string image,
            Vector3 position,
            GameScreen screen,
            GRAPHICS_LAYER layer,
            double startTime,
            double fadeTime,
            string audio)
        {
            Entity entity = new Entity();

            #region Components

            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = position;

            Texture2D tex = ContentLoader.Load<Texture2D>(image);

            // Unlike the full-screen builders, the size is the texture's own size, so the image
            // keeps its pixel dimensions.
            GxStaticImage staticImage = new GxStaticImage(
                posInfo,
                tex,
                new Vector2(tex.Width, tex.Height),
                tex.Bounds,
                layer);
            staticImage.Alpha = 0f;

            GxLinearFadeIn fadeIn = new GxLinearFadeIn(
                staticImage,
                startTime,
                fadeTime);

            // The hit area uses the same size as the drawn image, and both take posInfo, so moving
            // that position moves the image and the hit area together.
            InButtonPressNextScreen button = new InButtonPressNextScreen(
                posInfo,
                new Vector2(tex.Width, tex.Height),
                Vector2.Zero,
                screen,
                audio);

            #endregion

            #region Add Components

            entity.AddComponent(button);
            entity.AddComponent(fadeIn);
            entity.AddComponent(posInfo);
            entity.AddComponent(staticImage);

            #endregion

            return entity;

        }

        /// <summary>
        /// Same as FadeInButton plus a text label. The label fades in with the same startTime and
        /// fadeTime as the image, so both rise from 0 together. textArea goes straight to GxText
        /// and sound to the button.
        /// </summary>
        public static Entity FadeInButtonWithText(
            string image,
            string label,
            Vector3 position,
            Rectangle textArea,
            GameScreen screen,
            GRAPHICS_LAYER layer,
            double startTime,
            double fadeTime,
            string sound)
        {
            Entity entity = new Entity();

            #region Components

            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = position;

            Texture2D tex = ContentLoader.Load<Texture2D>(image);

            GxStaticImage staticImage = new GxStaticImage(
                posInfo,
                tex,
                new Vector2(tex.Width, tex.Height),
                tex.Bounds,
                layer);
            staticImage.Alpha = 0f;

            GxLinearFadeIn fadeIn = new GxLinearFadeIn(
                staticImage,
                startTime,
                fadeTime);

            InButtonPressNextScreen button = new InButtonPressNextScreen(
                posInfo,
                new Vector2(tex.Width, tex.Height),
                Vector2.Zero,
                screen,
                sound);

            // The label's position is computed once from position, with Y raised by 1, and held in
            // its own component. Vector3 is a value type, so later changes to posInfo do not
            // change the value held by the label's component.
            GxText text = new GxText(
                new PositionInformationComponent()
                {
                    Position = position + new Vector3(0f, 1f, 0f)
                },
                layer,
                label,
                textArea,
                Color.White,
                true,
                false,
                true,
                true);
            // Starts hidden, like the image, so both fades begin from alpha 0.
            text.Alpha = 0f;

            var fadeIn2 = new GxLinearFadeIn(text, startTime, fadeTime);

            #endregion

            #region Add Components

            entity.AddComponent(text);
            entity.AddComponent(fadeIn2);
            entity.AddComponent(posInfo);
            entity.AddComponent(button);
            entity.AddComponent(fadeIn);
            entity.AddComponent(posInfo);
            entity.AddComponent(staticImage);

            #endregion

            return entity;

        }

        /// <summary>
        /// Overload that runs a callback instead of switching screen. InButtonPressFunction
        /// receives function together with a null parameter list; everything else matches the
        /// screen-switching overload.
        /// </summary>
        public static Entity FadeInButtonWithText(
            string image,
            string label,
            Vector3 position,
            Rectangle textArea,
            InButtonPressFunction.OnPress function,
            GRAPHICS_LAYER layer,
            double startTime,
            double fadeTime,
            string sound)
        {
            Entity entity = new Entity();

            #region Components

            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = position;

            Texture2D tex = ContentLoader.Load<Texture2D>(image);

            GxStaticImage staticImage = new GxStaticImage(
                posInfo,
                tex,
                new Vector2(tex.Width, tex.Height),
                tex.Bounds,
                layer);
            staticImage.Alpha = 0f;

            GxLinearFadeIn fadeIn = new GxLinearFadeIn(
                staticImage,
                startTime,
                fadeTime);

            // The null is passed where CreateFlyButton passes its param list.
            InButtonPressFunction button = new InButtonPressFunction(
                posInfo,
                new Vector2(tex.Width, tex.Height),
                Vector2.Zero,
                function,
                null,
                sound);

            GxText text = new GxText(
                new PositionInformationComponent()
                {
                    Position = position + new Vector3(0f, 1f, 0f)
                },
                layer,
                label,
                textArea,
                Color.White,
                true,
                false,
                true,
                true);
            text.Alpha = 0f;

            var fadeIn2 = new GxLinearFadeIn(text, startTime, fadeTime);

            #endregion

            #region Add Components

            entity.AddComponent(text);
            entity.AddComponent(fadeIn2);
            entity.AddComponent(posInfo);
            entity.AddComponent(button);
            entity.AddComponent(fadeIn);
            entity.AddComponent(posInfo);
            entity.AddComponent(staticImage);

            #endregion

            return entity;

        }


        /// <summary>
        /// Builds a button carried in and out by two animated flies. The caller's posInfo is shared
        /// by the text, border, hit area, background audio, both fly animations and every spline
        /// movement, so moving it moves the whole group. Fly-in movements follow pointsIn and
        /// fly-out movements follow pointsOut, and flyInDelay is also given to the background
        /// audio.
        /// </summary>
        public static Entity CreateFlyButton(
            string text,
            PositionInformationComponent posInfo,
            Texture2D boardTex,
            InButtonPressFunction.OnPress func,
            IList<object> param,
            bool disableOnEvent,
            int? disableDuration,
            List<int> disableIds,
            int flyInDelay,
            List<int> flyInIds,
            List<Waypoint> pointsIn,
            int flyOutDelay,
            List<int> flyOutIds,
            List<Waypoint> pointsOut)
        {
            Entity playButton = new Entity();

            // The caller's position component is added as it is, so a separate component is needed
            // for each button built.
            playButton.AddComponent(posInfo);

            // Text area (45, -45, 190, 80) is given relative to posInfo; the text is on OVERLAY3
            // and the border on OVERLAY2.
            GxText playButtonText = new GxText(
                posInfo, GRAPHICS_LAYER.OVERLAY3, text, new Rectangle(45, -45, 190, 80), Color.White, true, false, true, true);
            playButton.AddComponent(playButtonText);

            GxStaticImage playButtonOuterBorder = new GxStaticImage(
                posInfo,
                boardTex,
                new Vector2(boardTex.Width, boardTex.Height),
                boardTex.Bounds,
                GRAPHICS_LAYER.OVERLAY2);
            playButton.AddComponent(playButtonOuterBorder);

            // The hit area is a fixed 300 by 90 offset by (0, -40) from posInfo, independent of
            // the border texture's size.
            Vector2 offset = new Vector2(0, -40);


            InButtonPressFunction buttonPress = new InButtonPressFunction(
                 posInfo,
                 new Vector2(300, 90),
                 offset,
                 func,
                 param,
                 "ButtonPressForward");
            // When disableOnEvent is true, disableDuration must have a value and disableIds must
            // not be null: the (int) cast on an empty int? throws InvalidOperationException and
            // ForEach on a null list throws NullReferenceException. When it is false, both are
            // ignored and may be null.
            buttonPress.DisableOnEvent = disableOnEvent;
            if (disableOnEvent)
            {
                buttonPress.Duration = (int)disableDuration;
                // Ids are appended to the button's existing EventIds collection rather than
                // replacing it.
                disableIds.ForEach((elem) => buttonPress.EventIds.Add(elem));
            }

            playButton.AddComponent(buttonPress);

            #region Background Noise
            // The cue is looked up by the fixed name MainMenuFlies and given flyInDelay as its
            // delay.
            AudioBackground background = new AudioBackground(
                posInfo,
                AudioManager.GetCue("MainMenuFlies"),
                flyInDelay);
            playButton.AddComponent(background);

            #endregion

            #region Flies
            // Both flies share one loaded sheet and the same CreateFrames(2, 30, flyTex) setup;
            // only their offsets differ, (-180, -130) and (165, -130), which put them on opposite
            // sides of posInfo horizontally.
            Texture2D flyTex = ContentLoader.Load<Texture2D>("NPC/Fly/movement");
            AnAnimation2 fly = new AnAnimation2(posInfo, flyTex, true, GRAPHICS_LAYER.OVERLAY3);
            fly.Frames = AnAnimation2.CreateFrames(2, 30, flyTex);
            fly.Offset = new Vector2(-180, -130);
            fly.PlayWhilePaused = true;
            playButton.AddComponent(fly);

            AnAnimation2 fly2 = new AnAnimation2(posInfo, flyTex, true, GRAPHICS_LAYER.OVERLAY3);
            fly2.Frames = AnAnimation2.CreateFrames(2, 30, flyTex);
            fly2.Offset = new Vector2(165, -130);
            fly2.PlayWhilePaused = true;
            playButton.AddComponent(fly2);

            

            // With flyInIds, one non-looping spline movement is created per id, each given that id
            // in its constructor, and none is started here. Without flyInIds, a single movement is
            // created and Start() is called directly, so it does not depend on any id.
            if (flyInIds != null)
                flyInIds.ForEach((elem) =>
                    {
                        BSplineWaypointMovement flyInComponent = new BSplineWaypointMovement(posInfo, elem);
                        flyInComponent.IsSystemComponent = true;
                        flyInComponent.Loop = false;
                        flyInComponent.Points = pointsIn;
                        flyInComponent.StartDelay = flyInDelay;
                        playButton.AddComponent(flyInComponent);
                    });
            else
            {
                BSplineWaypointMovement flyInComponent = new BSplineWaypointMovement(
                posInfo);
                flyInComponent.IsSystemComponent = true;
                flyInComponent.Loop = false;
                flyInComponent.Points = pointsIn;
                flyInComponent.StartDelay = flyInDelay;
                flyInComponent.Start();

                playButton.AddComponent(flyInComponent);
            }

            // A fly-out exists only when flyOutIds is given: null adds no fly-out component, and
            // an empty list adds none either.
            if (flyOutIds != null)
                flyOutIds.ForEach((elem) =>
                {
                    BSplineWaypointMovement flyOutComponent = new BSplineWaypointMovement(posInfo, elem);
                    flyOutComponent.IsSystemComponent = true;
                    flyOutComponent.Loop = false;
                    flyOutComponent.Points = pointsOut;
                    flyOutComponent.StartDelay = flyOutDelay;
                    playButton.AddComponent(flyOutComponent);
                });
            #endregion
            return playButton;
        }

        /// <summary>
        /// Letterbox bars: two black 1920 by 238 strips on OVERLAY1 that share one 1 by 1 texture
        /// but have separate positions. The top bar's Y of 238 equals its height and the bottom
        /// bar's Y is VIRTUAL_HEIGHT, the same Y used for the 1080-high full-screen images.
        /// </summary>
        public static Entity WideScreenBars()
        {
            Entity entity = new Entity();

            #region Components
            PositionInformationComponent posInfoTop = new PositionInformationComponent();
            posInfoTop.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, 238f, 0);

            PositionInformationComponent posInfoBottom = new PositionInformationComponent();
            posInfoBottom.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, GraphicsEngine.VIRTUAL_HEIGHT, 0);

            Texture2D tex = new Texture2D(
                    GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Color[] imageData = { new Color(0f, 0f, 0f, 1f) }; // opaque black colour
            tex.SetData(imageData);

            GxStaticImage barTop = new GxStaticImage(
                posInfoTop,
                tex,
                new Vector2(1920f, 238f),
                tex.Bounds,
                GRAPHICS_LAYER.OVERLAY1,
                true);

            GxStaticImage barBottom = new GxStaticImage(
                posInfoBottom,
                tex,
                new Vector2(1920f, 238f),
                tex.Bounds,
                GRAPHICS_LAYER.OVERLAY1,
                true);

            #endregion

            #region Add Components
            entity.AddComponent(posInfoBottom);
            entity.AddComponent(posInfoTop);
            entity.AddComponent(barTop);
            entity.AddComponent(barBottom);
            #endregion

            return entity;
        }
        
        /// <summary>
        /// Mouse cursor. A static pointer image and an AnAnimation on OVERLAY4 share one position
        /// component, GxCursorSwitch receives both, and InCursor, flagged as a system component, is
        /// built on the same position component.
        /// </summary>
        public static Entity Cursor()
        {
            Entity entity = new Entity();

            #region Components

            PositionInformationComponent posInfo = new PositionInformationComponent();
            // The start position is InputEngine.CursorPosition read once at creation and offset by
            // (-74, 76).
            posInfo.Position = new Vector3(InputEngine.CursorPosition, 0) + new Vector3(-74f, 76f, 0);

            Texture2D texAnim = ContentLoader.Load<Texture2D>("Icons/select_sprite_v1");

            // The Vector2 is half the sheet's width by its full height; the halving is integer
            // division, so a width of 301 gives 150. The values 100 and 2 are passed to
            // AnAnimation as they stand.
            AnAnimation animation = new AnAnimation(
                posInfo,
                texAnim,
                new Vector2(texAnim.Width / 2, texAnim.Height),
                100,
                2,
                true,
                GRAPHICS_LAYER.OVERLAY4);
            animation.PlayWhenPaused = true;

            Texture2D texBase = ContentLoader.Load<Texture2D>("Icons/select_cursor_v1");
            GxStaticImage image = new GxStaticImage(
                posInfo,
                texBase,
                new Vector2(texBase.Width, texBase.Height),
                texBase.Bounds,
                GRAPHICS_LAYER.OVERLAY4);

            GxCursorSwitch cs = new GxCursorSwitch(image, animation);

            InCursor cursorPos = new InCursor(posInfo);
            cursorPos.IsSystemComponent = true;


            #endregion

            #region Add Components

            entity.AddComponent(cs);
            entity.AddComponent(cursorPos);
            entity.AddComponent(posInfo);
            entity.AddComponent(image);
            entity.AddComponent(animation);

            #endregion

            return entity;

        }

        /// <summary>
        /// Same cursor as Cursor() plus DeleteOnMessage, which ties removal of the entity to the
        /// RESUME_GAME message in the SYSTEM group. The rest is built identically, so changes to
        /// Cursor() need the same change here.
        /// </summary>
        public static Entity CursorWithDelete()
        {
            Entity entity = new Entity();

            #region Components

            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = new Vector3(InputEngine.CursorPosition, 0) + new Vector3(-74f, 76f, 0);

            Texture2D texAnim = ContentLoader.Load<Texture2D>("Icons/select_sprite_v1");

            AnAnimation animation = new AnAnimation(
                posInfo,
                texAnim,
                new Vector2(texAnim.Width / 2, texAnim.Height),
                100,
                2,
                true,
                GRAPHICS_LAYER.OVERLAY4);
            animation.PlayWhenPaused = true;

            Texture2D texBase = ContentLoader.Load<Texture2D>("Icons/select_cursor_v1");
            GxStaticImage image = new GxStaticImage(
                posInfo,
                texBase,
                new Vector2(texBase.Width, texBase.Height),
                texBase.Bounds,
                GRAPHICS_LAYER.OVERLAY4);

            GxCursorSwitch cs = new GxCursorSwitch(image, animation);

            InCursor cursorPos = new InCursor(posInfo);
            cursorPos.IsSystemComponent = true;
            #endregion

            #region Add Components
            DeleteOnMessage deleteCursor = new DeleteOnMessage(
                entity, Subsystems.GameController.MESSAGE_GROUP.SYSTEM,
                Subsystems.GameController.MESSAGE_TYPE.RESUME_GAME);

            entity.AddComponent(deleteCursor);

            entity.AddComponent(cs);
            entity.AddComponent(cursorPos);
            entity.AddComponent(posInfo);
            entity.AddComponent(image);
            entity.AddComponent(animation);

            #endregion

            return entity;

        }

        /// <summary>
        /// Solid-colour backdrop on BACK2, one layer name apart from the image Background, which
        /// uses BACK3; its alpha is not set here.
        /// </summary>
        public static Entity Background(Color color)
        {
            Entity entity = new Entity();

            #region Components
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = new Vector3(
    GraphicsEngine.VIRTUAL_WIDTH / 2f,
    GraphicsEngine.VIRTUAL_HEIGHT,
    0);

            Texture2D tex = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Color[] imageData = { color };
            tex.SetData(imageData);

            GxStaticImage staticImage = new GxStaticImage(
                posInfo,
                tex,
                new Vector2(1920, 1080),
                tex.Bounds,
                GRAPHICS_LAYER.BACK2,
                true);

            #endregion

            #region Add Components
            entity.AddComponent(posInfo);
            entity.AddComponent(staticImage);
            #endregion

            return entity;

        }

        /// <summary>
        /// Solid-colour backdrop on BACK3 that starts at alpha 0. GxShowOnEvent is tied to
        /// showTrigger and DeleteOnEvent to deleteTrigger, so showing and removal are driven by two
        /// separate ids.
        /// </summary>
        public static Entity Background(Color color, int showTrigger, int deleteTrigger)
        {
            Entity entity = new Entity();

            #region Components
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = new Vector3(
    GraphicsEngine.VIRTUAL_WIDTH / 2f,
    GraphicsEngine.VIRTUAL_HEIGHT,
    0);

            Texture2D tex = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Color[] imageData = { color };
            tex.SetData(imageData);

            GxStaticImage staticImage = new GxStaticImage(
                posInfo,
                tex,
                new Vector2(1920, 1080),
                tex.Bounds,
                GRAPHICS_LAYER.BACK3,
                true);
            staticImage.Alpha = 0f;

            GxShowOnEvent show = new GxShowOnEvent(staticImage, showTrigger);
            #endregion

            #region Add Components
            entity.AddComponent(show);
            entity.AddComponent(new DeleteOnEvent(entity, deleteTrigger));
            entity.AddComponent(posInfo);
            entity.AddComponent(staticImage);
            #endregion

            return entity;

        }

        /// <summary>
        /// End-of-level banner. A background fades in, the picture for the message type moves in
        /// from the left and its words from the right until they sit side by side centred on
        /// VIRTUAL_WIDTH / 2, and the camera's position component is moved 175 along Y. Every fade
        /// and movement here is flagged as a system component.
        /// </summary>
        internal static Entity EndLevelBanner(Subsystems.GameController.MESSAGE_TYPE messageType)
        {
            Entity endBanner = new Entity();

            #region Background and Speed
            // Passed as the sixth argument to both slide movements, so the picture and the words
            // use the same value.
            const int SPEED = 300;
            Texture2D texBackground = ContentLoader.Load<Texture2D>("Screens/Levels/Common/EndSequence/bg_v1");
            PositionInformationComponent posInfo = new PositionInformationComponent();
            // X is the screen centre; Y is half the virtual height plus the full background
            // height, and the picture and words are placed relative to this Y.
            posInfo.Position = new Vector3(
                GraphicsEngine.VIRTUAL_WIDTH / 2, (GraphicsEngine.VIRTUAL_HEIGHT / 2) + texBackground.Height, 0);
            endBanner.AddComponent(posInfo);
            GxStaticImage background = new GxStaticImage(
                posInfo, texBackground,
                new Vector2(texBackground.Width, texBackground.Height), texBackground.Bounds,
                 GRAPHICS_LAYER.OVERLAY3);
            background.Alpha = 0f;
            endBanner.AddComponent(background);

            // Fades the background from alpha 0 with 0 and 300 as the start and duration
            // arguments.
            GxLinearFadeIn fadeInBackground = new GxLinearFadeIn(background, 0, 300);
            fadeInBackground.IsSystemComponent = true;

            endBanner.AddComponent(fadeInBackground);
            #endregion

            #region Image and Words
            Texture2D texImage = null;
            Texture2D texWords = null;

            // Only the three end-sequence types load textures. For PLAYER_HIT, or any value not
            // listed, both textures stay null and the Width read just below throws
            // NullReferenceException, so callers must pass one of those three.
            switch (messageType)
            {
                case Subsystems.GameController.MESSAGE_TYPE.VICTORY_SEQUENCE:
                    texImage = ContentLoader.Load<Texture2D>("Screens/Levels/Common/EndSequence/victory_image1");
                    texWords = ContentLoader.Load<Texture2D>("Screens/Levels/Common/EndSequence/victory_words1");
                    break;
                case Subsystems.GameController.MESSAGE_TYPE.PLAYER_DYING:
                    texImage = ContentLoader.Load<Texture2D>("Screens/Levels/Common/EndSequence/heart_image1");
                    texWords = ContentLoader.Load<Texture2D>("Screens/Levels/Common/EndSequence/heart_words1");
                    break;
                case Subsystems.GameController.MESSAGE_TYPE.TIME_EXPIRED_SEQUENCE:
                    texImage = ContentLoader.Load<Texture2D>("Screens/Levels/Common/EndSequence/time_image1");
                    texWords = ContentLoader.Load<Texture2D>("Screens/Levels/Common/EndSequence/time_words1");
                    break;
                case Subsystems.GameController.MESSAGE_TYPE.PLAYER_HIT:
                    break;

            }
            // Width of the picture and the words placed side by side; both slide targets are
            // derived from it so the pair is centred as one block. Halving it uses integer
            // division, so an odd total loses half a pixel.
            int combinedWidth = texImage.Width + texWords.Width;

            PositionInformationComponent wordsPos = new PositionInformationComponent();
            // The words start just past the right edge at VIRTUAL_WIDTH plus half their width,
            // treating X as the centre as the half-width terms do. Y is set so the words' Y minus
            // half their height equals the background's Y minus half its height, putting both on
            // the same edge line.
            wordsPos.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH + (texWords.Width / 2),
                posInfo.Position.Y - (texBackground.Height / 2) + (texWords.Height / 2), 0);

            endBanner.AddComponent(wordsPos);

            GxStaticImage words = new GxStaticImage(wordsPos, texWords,
                new Vector2(texWords.Width, texWords.Height), texWords.Bounds,
                GRAPHICS_LAYER.OVERLAY4);

            endBanner.AddComponent(words);

            // Example with VIRTUAL_WIDTH 1920, a picture 400 wide and words 600 wide:
            // combinedWidth is 1000, the words' target is 960 + 500 - 300 = 1160 and the picture's
            // is 960 - 500 + 200 = 660, so the picture spans 460 to 860 and the words 860 to 1460,
            // meeting at 860 around the centre 960.
            LinearMovementComponent moveWords = 
                new LinearMovementComponent(
                    endBanner,
                    wordsPos,
                    wordsPos.Position,
                    new Vector3((GraphicsEngine.VIRTUAL_WIDTH / 2) + (combinedWidth / 2) - (texWords.Width / 2),
                        wordsPos.Position.Y, 0),
                    0,
                    SPEED,
                    false,
                    false);

            moveWords.IsSystemComponent = true;
            endBanner.AddComponent(moveWords);

            PositionInformationComponent imagePos = new PositionInformationComponent();
            // The picture starts just past the left edge at minus half its width, with Y computed
            // the same way as for the words so both share the background's edge line.
            imagePos.Position = new Vector3(
                -(texImage.Width / 2), 
                posInfo.Position.Y - (texBackground.Height / 2) + (texImage.Height / 2), 0);

            endBanner.AddComponent(imagePos);

            GxStaticImage image = new GxStaticImage(
                imagePos,
                texImage,
                new Vector2(texImage.Width, texImage.Height),
                texImage.Bounds,
                GRAPHICS_LAYER.OVERLAY4);

            endBanner.AddComponent(image);

            LinearMovementComponent moveImage =
                new LinearMovementComponent(
                    endBanner,
                    imagePos,
                    imagePos.Position,
                    new Vector3((GraphicsEngine.VIRTUAL_WIDTH / 2) - (combinedWidth / 2) + (texImage.Width / 2),
                        imagePos.Position.Y, 0),
                    0,
                    SPEED,
                    false,
                    false);

            moveImage.IsSystemComponent = true;
            endBanner.AddComponent(moveImage);
            #endregion

            #region Camera Fade
            // Moves GraphicsEngine.camera.posInfo, a component not created or added by this
            // banner. The start is the camera position read when the banner is built and the end
            // is 175 further along Y, with 500 where the slides pass SPEED.
            LinearMovementComponent camMove = new LinearMovementComponent(
                endBanner,
                GraphicsEngine.camera.posInfo,
                GraphicsEngine.camera.posInfo.Position,
                GraphicsEngine.camera.posInfo.Position + new Vector3(0, 175f, 0),
                0,
                500,
                false,
                false
                );
            camMove.IsSystemComponent = true;

            endBanner.AddComponent(camMove);
            
            #endregion

            return endBanner;
        }
    }
}
