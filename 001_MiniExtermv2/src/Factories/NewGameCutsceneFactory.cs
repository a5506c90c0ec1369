/*
 * Builds the new-game cutscene as one flat list of entities. The parts are wired together by
 * integer event numbers rather than by direct calls. CreateNewGameCutScene resets the camera, adds
 * letterbox bars, appends each scene's entities in order, and adds one entity holding the cutscene
 * audio and the two ways out to DemoControlScreen; then it posts message 2 to GameController. Each
 * scene has a timer entity whose first argument is the event it waits on and whose third is the
 * event it emits, so the scenes form a relay: 2, 3, 4, 5, 6, SCENE_6, SCENE_7. Every entity built
 * in Scene1 through Scene6 carries a DeleteOnEvent keyed to the event that closes its scene, and
 * timing inside a scene is given as millisecond offsets from its start event.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.Content;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Utilities;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.Input;

namespace MiniExterm_v2.Factories
{
    public partial class NewGameCutsceneFactory
    {
        /// <summary>
        /// Returns the entities in the order they were added: the bars first, then Scene1 to Scene9
        /// in sequence, then the audio and exit entity last. Building the list starts nothing
        /// visible. The relay only begins with message 2, which is posted just before returning,
        /// after every listener object in the list has been constructed.
        /// </summary>
        public static List<Entity> CreateNewGameCutScene()
        {
            GraphicsEngine.camera.Reset();

            List<Entity> cutscene = new List<Entity>();

            // Added before any scene so the letterbox entity is the first item of the returned
            // list.
            cutscene.Add(CommonEntityFactory.WideScreenBars());

            #region NEW_GAME_CUTSCENE_SCENE_COMPONENTS

            // AddRange only fixes list order. Which scene is active is decided by event numbers,
            // since each scene's trigger waits on the event that the previous scene's trigger
            // emits.
            cutscene.AddRange(Scene1());
            cutscene.AddRange(Scene2());
            cutscene.AddRange(Scene3());
            cutscene.AddRange(Scene4());
            cutscene.AddRange(Scene5());
            cutscene.AddRange(Scene6());
            cutscene.AddRange(Scene7());
            cutscene.AddRange(Scene8());
            cutscene.AddRange(Scene9());

            #endregion

            #region MENU_LOAD_COMPONENTS

            // Holds what spans the whole cutscene: the background audio and the two routes to
            // DemoControlScreen. Unlike the scene entities, it gets no DeleteOnEvent here.
            Entity loadMenu = new Entity();

            // Switches screens when CUTSCENE_END arrives, which is the normal end of the relay. It
            // gets its own new DemoControlScreen instance, separate from the one given to the
            // input component below.
            EventScreenChange eventScreenChangeLMC =
                new EventScreenChange((int)CUTSCENE_LIST.CUTSCENE_END,
                    new DemoControlScreen());

            // Shared by the audio component and the entity itself. It sits at the horizontal
            // centre and bottom edge of the virtual screen; with a 1920 by 1080 virtual size that
            // would be (960, 1080).
            PositionInformationComponent posInfoLMC = new PositionInformationComponent();
            posInfoLMC.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2f, GraphicsEngine.VIRTUAL_HEIGHT, 0);

            // Lets the player skip: the MENU_CONFIRM action changes to a DemoControlScreen at any
            // point, without waiting for CUTSCENE_END.
            InRawChangeScreen inRawClickChangeLMC = new
                InRawChangeScreen(InputEngine.Action.MENU_CONFIRM, new DemoControlScreen());

            // The music comes from the cue named NewGameCutscene and is tied to posInfoLMC, the
            // same position instance that is added to this entity below.
            AudioBackground ab = new AudioBackground(posInfoLMC, AudioManager.GetCue("NewGameCutscene"), 1000);

            // ab already holds a reference to posInfoLMC before the position component is added to
            // the entity; both refer to the one instance.
            loadMenu.AddComponent(ab);
            loadMenu.AddComponent(posInfoLMC);
            loadMenu.AddComponent(inRawClickChangeLMC);
            loadMenu.AddComponent(eventScreenChangeLMC);

            #endregion

            // Added after every scene, so it is the last item of the returned list.
            cutscene.Add(loadMenu);

            // Message 2 is the first link of the relay. Scene1's timer waits on it, and Scene2 to
            // Scene6 wait on events that descend from it, so no scene in those methods advances
            // until it is delivered.
            TriggerEventMessage temissionEvent =
                new TriggerEventMessage
                (2);

            // Queued only after the whole list exists, so every scene's listening components have
            // already been constructed when the first event goes out.
            GameController.AddMessage(temissionEvent);

            return cutscene;
        }

        /// <summary>
        /// A pure delay step. One entity holds a timer that waits on event 2 and emits event 3,
        /// plus a DeleteOnEvent on that same event 3, so the entity is removed once the step has
        /// fired.
        /// </summary>
        private static List<Entity> Scene1()
        {
            List<Entity> result = new List<Entity>();

            #region Part One - End Trigger
            Entity _end_trigger = new Entity();
            // The argument pattern holds for every end trigger in this class: event to wait on,
            // delay in ms, event to emit, and a flag that is false in every one. Here 2 leads to 3
            // after 1000 ms.
            var _trigger = new EventTimerOnEvent(2, 1000, 3, false);
            _end_trigger.AddComponent(_trigger);

            // Keyed to 3, the event this trigger emits, so the entity goes away as soon as its job
            // is done.
            var _trigger_delete = new DeleteOnEvent(_end_trigger, 3);
            _end_trigger.AddComponent(_trigger_delete);
            result.Add(_end_trigger);
            #endregion Part One - End Trigger

            return result;
        }

        /// <summary>
        /// Second delay step, 1000 ms from event 3 to event 4, with the same shape as Scene1.
        /// Together with Scene1 it gives 2000 ms after message 2 before Scene3's particles start.
        /// </summary>
        private static List<Entity> Scene2()
        {
            List<Entity> result = new List<Entity>();

            #region Part One - End Trigger
            Entity _end_trigger = new Entity();
            var _trigger = new EventTimerOnEvent(3, 1000, 4, false);
            _end_trigger.AddComponent(_trigger);

            var _trigger_delete = new DeleteOnEvent(_end_trigger, 4);
            _end_trigger.AddComponent(_trigger_delete);
            result.Add(_end_trigger);
            #endregion Part One - End Trigger

            return result;
        }

        /// <summary>
        /// The first visible scene. On event 4, two particle emitters start on one entity, and a
        /// timer closes the scene with event 5 after 4000 ms. Both entities are deleted on 5, so
        /// the particles last exactly as long as the timer runs.
        /// </summary>
        private static List<Entity> Scene3()
        {
            List<Entity> result = new List<Entity>();

            #region Part One - Particles
            // Speed lines and Alex's fall
            Entity _particles = new Entity();
            // Both emitters wait on event 4 and take only a factory method. Neither is given a
            // position component, unlike the Scene5 emitters that follow a sprite.
            var _speed_lines = new ParticlesOnEvent(4, ParticleEmitterFactory.NewGameScene3);
            _particles.AddComponent(_speed_lines);

            var _alex_fall = new ParticlesOnEvent(4, ParticleEmitterFactory.NewGameAlexFall);
            _particles.AddComponent(_alex_fall);

            // Deleted on 5, the event this scene's own timer emits 4000 ms after event 4.
            var _particles_delete = new DeleteOnEvent(_particles, 5);
            _particles.AddComponent(_particles_delete);
            result.Add(_particles);
            #endregion Part One - Particles

            #region Part Two - End Trigger
            Entity _end_trigger = new Entity();
            // 4000 ms is the whole length of Scene3. Changing it changes how long the speed lines
            // and the fall play before Scene4's 1000 ms pause.
            var _trigger = new EventTimerOnEvent(4, 4000, 5, false);
            _end_trigger.AddComponent(_trigger);

            var _trigger_delete = new DeleteOnEvent(_end_trigger, 5);
            _end_trigger.AddComponent(_trigger_delete);
            result.Add(_end_trigger);
            #endregion Part Two - End Trigger

            return result;
        }

        /// <summary>
        /// Delay step of 1000 ms from event 5 to event 6, between the fall and the chase.
        /// </summary>
        private static List<Entity> Scene4()
        {
            List<Entity> result = new List<Entity>();

            #region Part One - End Trigger
            Entity _end_trigger = new Entity();
            var _trigger = new EventTimerOnEvent(5, 1000, 6, false);
            _end_trigger.AddComponent(_trigger);

            var _trigger_delete = new DeleteOnEvent(_end_trigger, 6);
            _end_trigger.AddComponent(_trigger_delete);
            result.Add(_end_trigger);
            #endregion Part One - End Trigger

            return result;
        }

        /// <summary>
        /// The chase. On event 6, Alex runs left to right leaving a smoke trail, an ant follows
        /// with a longer trail, and speed lines run behind them. All four entities are deleted on
        /// SCENE_6, which this scene's timer emits 21000 ms after event 6. Scene6 also starts on
        /// SCENE_6, so one event hands over from one scene to the next.
        /// </summary>
        private static List<Entity> Scene5()
        {
            List<Entity> result = new List<Entity>();

            #region Part One - Particles
            // Speed lines
            Entity _particles = new Entity();
            // Starts on the plain number 6 emitted by Scene4 and ends on CUTSCENE_LIST.SCENE_6,
            // which is emitted by this scene's own end trigger.
            var _speed_lines = new ParticlesOnEvent(6, ParticleEmitterFactory.NewGameScene5);
            _particles.AddComponent(_speed_lines);

            var _particles_delete = new DeleteOnEvent(_particles, (int)CUTSCENE_LIST.SCENE_6);
            _particles.AddComponent(_particles_delete);
            result.Add(_particles);
            #endregion Part One - Particles

            #region Part Two - Alex
            // Alex runs across, a smoke trail at his feet
            Entity _alex = new Entity();
            // Loaded before the position is set because the start X depends on the texture width.
            Texture2D _alex_tex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/alex");
            var _alex_pic = new PositionInformationComponent();
            // X is 0 minus half the width, and the move below adds 1920 plus the full width, so
            // the end X is 1920 plus half the width. For a 300 px image the run is -150 to 2070. Y
            // is 1080 - 238 = 842, the ground line shared with the ant and with Scene6's layers.
            _alex_pic.Position = new Vector3(0 - _alex_tex.Width / 2, 1080 - 238, 0);
            _alex.AddComponent(_alex_pic);
            var _alex_spr = new GxStaticImage(_alex_pic, _alex_tex, new Vector2(_alex_tex.Width, _alex_tex.Height), _alex_tex.Bounds, GRAPHICS_LAYER.FRONT1);
            // Alpha 0 keeps the sprite invisible during Scenes 3 and 4; the GxShowOnEvent below is
            // keyed to event 6, the event that starts this run.
            _alex_spr.Alpha = 0f;
            _alex.AddComponent(_alex_spr);

            var _alex_show = new GxShowOnEvent(_alex_spr, 6);
            _alex.AddComponent(_alex_show);

            // Covers the distance in 17 * 1000 = 17000 ms, starting 0 ms after event 6. Start and
            // end are copies of the Vector3 struct, so later changes to _alex_pic.Position do not
            // alter them.
            var _alex_move = new EventLinearMovement(
                _alex,
                6,
                _alex_pic, _alex_pic.Position, _alex_pic.Position + new Vector3(1920 + _alex_tex.Width, 0, 0),
                0, 17 * 1000,
                false, false);
            _alex.AddComponent(_alex_move);

            // Shares _alex_pic with the sprite and the movement; that shared instance is what ties
            // the smoke to Alex's moving position.
            var _alex_trail = new ParticlesOnEvent(6, ParticleEmitterFactory.NewGameSmokeTrail, _alex_pic);
            _alex.AddComponent(_alex_trail);

            var _alex_delete = new DeleteOnEvent(_alex, (int)CUTSCENE_LIST.SCENE_6);
            _alex.AddComponent(_alex_delete);
            result.Add(_alex);
            #endregion Part Two - Alex

            #region Part Three - Ants
            // The bugs run after him, a long smoke trail behind them
            Entity _ant = new Entity();
            // The frame size passed below is half the texture width by its full height, next to
            // the count 2, so the sheet is read as two frames side by side.
            Texture2D _ant_spr = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/frontrow/normal_ant");
            var _ant_pic = new PositionInformationComponent();
            // Starts at -700, further left than Alex, and moves 1920 + 1400 = 3320 px to end at
            // 2620.
            _ant_pic.Position = new Vector3(0 - 700, 1080 - 238, 0);
            _ant.AddComponent(_ant_pic);
            var _ant_graphics = new AnAnimation(
                _ant_pic,
                _ant_spr,
                new Vector2(_ant_spr.Width / 2, _ant_spr.Height),
                100,
                2, true,
                GRAPHICS_LAYER.MAIN);
            _ant_graphics.Alpha = 0f;
            _ant.AddComponent(_ant_graphics);

            var _ant_show = new GxShowOnEvent(_ant_graphics, 6);
            _ant.AddComponent(_ant_show);

            // 21 * 1000 = 21000 ms equals the end trigger's delay below, so the scene closes
            // exactly when the ant's run does.
            var _ant_move = new EventLinearMovement(
                _ant,
                6,
                _ant_pic, _ant_pic.Position, _ant_pic.Position + new Vector3(1920 + 1400, 0, 0),
                0, 21 * 1000,
                false, false);
            _ant.AddComponent(_ant_move);

            // The long smoke variant, tied to _ant_pic the same way Alex's trail is tied to his
            // position.
            var _ant_trail = new ParticlesOnEvent(6, ParticleEmitterFactory.NewGameSmokeTrailLong, _ant_pic);
            _ant.AddComponent(_ant_trail);

            var _ant_delete = new DeleteOnEvent(_ant, (int)CUTSCENE_LIST.SCENE_6);
            _ant.AddComponent(_ant_delete);
            result.Add(_ant);
            #endregion Part Three - Ants

            #region Part Four - End Trigger
            Entity _end_trigger = new Entity();
            // 21000 ms matches the ant's move, the longest in this scene. SCENE_6 also starts
            // Scene6 and deletes this scene's entities, so a shorter delay would cut the ant's run
            // and bring Scene6 in early.
            var _trigger = new EventTimerOnEvent(6, 21000, (int)CUTSCENE_LIST.SCENE_6, false);
            _end_trigger.AddComponent(_trigger);

            var _trigger_delete = new DeleteOnEvent(_end_trigger, (int)CUTSCENE_LIST.SCENE_6);
            _end_trigger.AddComponent(_trigger_delete);
            result.Add(_end_trigger);
            #endregion Part Four - End Trigger

            return result;
        }

        /// <summary>
        /// The rest scene. A black cover changes over the first second and a layered backdrop
        /// appears. Rows of bugs cross behind and in front while Alex hops in, sweats, changes
        /// faces through seven subtitles and finds the toy, then the screen fades to black. Every
        /// timing is in ms after SCENE_6, ending with the trigger at 36000 that emits SCENE_7,
        /// which deletes all 18 entities built here.
        /// </summary>
        private static List<Entity> Scene6()
        {
            List<Entity> result = new List<Entity>();

            #region Part One - Transition
            // Flash Transition
            Entity _flash = new Entity();
            // Centred horizontally at 960 of 1920; the full-screen rectangle below is drawn from
            // this point.
            var _flashPic = new PositionInformationComponent();
            _flashPic.Position = new Vector3(960, 1080 + 5, 0);

            // A 1x1 texture filled with opaque black (alpha 1f), stretched to 1920 by 1080 by the
            // sprite below. Part Seven reuses it, so one texture serves both black covers.
            var pixel = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1);
            pixel.SetData(new Color[] { new Color(0, 0, 0, 1f) });
            // Black rectangle.
            var _flashSpr = new GxStaticImage(_flashPic, pixel, new Vector2(1920, 1080), pixel.Bounds, GRAPHICS_LAYER.OVERLAY2, true);
            _flashSpr.Alpha = 0f;

            // Keyed to SCENE_6 with offset 0 and length 1000 ms, so the cover finishes changing
            // well before the first subtitle at 5000.
            var _flashFadeIn = new GxLinearFadeOutOnEvent((int)CUTSCENE_LIST.SCENE_6, _flashSpr, 0, 1000);
            _flashFadeIn.IsSystemComponent = true;

            // Every entity in this method is deleted on SCENE_7, the event its end trigger emits.
            var _flashDelete = new DeleteOnEvent(_flash, (int)CUTSCENE_LIST.SCENE_7);
            _flash.AddComponent(_flashDelete);
            _flash.AddComponent(_flashFadeIn);
            _flash.AddComponent(_flashPic);
            _flash.AddComponent(_flashSpr);
            result.Add(_flash);
            #endregion Part One - Transition

            #region Part Two - Background
            // Background
            Entity _background = new Entity();
            // The backdrop is centred at X 960 on the 842 ground line, on the BACK3 layer, and is
            // shown by the GxShowOnEvent below on SCENE_6.
            Texture2D _bg_tex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/bg");
            var _bg_pic = new PositionInformationComponent();
            _bg_pic.Position = new Vector3(960, 1080 - 238, 0);
            var _bg_spr = new GxStaticImage(_bg_pic, _bg_tex, new Vector2(_bg_tex.Width, _bg_tex.Height), _bg_tex.Bounds, GRAPHICS_LAYER.BACK3);
            _bg_spr.Alpha = 0f;
            _background.AddComponent(_bg_spr);

            var _bg_show = new GxShowOnEvent(_bg_spr, (int)CUTSCENE_LIST.SCENE_6);
            _background.AddComponent(_bg_show);

            var _bg_delete = new DeleteOnEvent(_background, (int)CUTSCENE_LIST.SCENE_7);
            _background.AddComponent(_bg_delete);
            result.Add(_background);
            #endregion Part Two - Background

            #region Part Three - Foreground
            Entity _foreground = new Entity();
            Texture2D _fg_tex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/front_rock");
            var _fg_pic = new PositionInformationComponent();
            // X is half the texture width, so with a centred origin the rock sits flush against
            // the left edge. A 600 px wide image would get X 300.
            _fg_pic.Position = new Vector3(_fg_tex.Width / 2, 1080 - 238, 0);
            _foreground.AddComponent(_fg_pic);
            var _fg_spr = new GxStaticImage(_fg_pic, _fg_tex, new Vector2(_fg_tex.Width, _fg_tex.Height), _fg_tex.Bounds, GRAPHICS_LAYER.FRONT2);
            _fg_spr.Alpha = 0f;
            _foreground.AddComponent(_fg_spr);

            // In this method the third and fourth fade arguments are the offset and the length in
            // ms. Here that is 100 and 0, so the rock reveals 100 ms after SCENE_6, while the
            // black cover is still changing.
            var _fg_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _fg_spr, 100, 0);
            _foreground.AddComponent(_fg_fade_in);

            // The grass shares the foreground entity and goes on FRONT3, one layer name above the
            // rock's FRONT2. It uses the same X rule and the same 100 ms, 0 ms reveal.
            Texture2D _grass_tex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/front_grass");
            var _grass_pic = new PositionInformationComponent();
            _grass_pic.Position = new Vector3(_grass_tex.Width / 2, 1080 - 238, 0);
            _foreground.AddComponent(_grass_pic);
            var _grass_spr = new GxStaticImage(_grass_pic, _grass_tex, new Vector2(_grass_tex.Width, _grass_tex.Height), _grass_tex.Bounds, GRAPHICS_LAYER.FRONT3);
            _grass_spr.Alpha = 0f;
            _foreground.AddComponent(_grass_spr);

            var _grass_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _grass_spr, 100, 0);
            _foreground.AddComponent(_grass_fade_in);

            // One DeleteOnEvent removes both the rock and the grass sprites, since both live on
            // this entity.
            var _delete_foreground = new DeleteOnEvent(_foreground, (int)CUTSCENE_LIST.SCENE_7);
            _foreground.AddComponent(_delete_foreground);
            result.Add(_foreground);
            #endregion Part Three - Foreground

            #region Part Four - Black Ants
            /* Black Ants */
            Entity _st_black_ant_1 = new Entity();
            // Back row, walking right to left. Each bug starts past the right edge of the 1920 px
            // screen, moves 1300 px left (1500 for the pill bug), and reveals 100 ms after
            // SCENE_6. Different durations and preset Elapsed values spread them out so they do
            // not cross as one block.
            Texture2D _st_black_ant_1_spr = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/backrow/normal_ant");
            var _st_black_ant_1_pic = new PositionInformationComponent();
            // Start X is 1920 plus a quarter of the sheet width, which is half of one of its two
            // frames. This row walks higher up the screen than the ground line, between Y 430 and
            // 560.
            _st_black_ant_1_pic.Position = new Vector3(1920 + _st_black_ant_1_spr.Width / 4, 540, 0);
            _st_black_ant_1.AddComponent(_st_black_ant_1_pic);
            var _st_black_ant_1_graphics = new AnAnimation( 
                _st_black_ant_1_pic, 
                _st_black_ant_1_spr, 
                new Vector2(_st_black_ant_1_spr.Width / 2, _st_black_ant_1_spr.Height), 
                100, 
                2, true, 
                GRAPHICS_LAYER.BACK1);
            _st_black_ant_1_graphics.Alpha = 0f;
            _st_black_ant_1.AddComponent(_st_black_ant_1_graphics);

            var _st_black_ant_1_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _st_black_ant_1_graphics, 100, 0);
            _st_black_ant_1.AddComponent(_st_black_ant_1_fade_in);

            // Ends 1300 px left of the start after 17000 ms. The trailing true argument appears on
            // every bug move in this method and on none of Alex's moves.
            var _st_black_ant_1_move = new EventLinearMovement(
                _st_black_ant_1, 
                (int)CUTSCENE_LIST.SCENE_6, 
                _st_black_ant_1_pic, _st_black_ant_1_pic.Position, _st_black_ant_1_pic.Position + new Vector3(-1300, 0, 0), 
                0, 17 * 1000,
                false, false, true);
            _st_black_ant_1.AddComponent(_st_black_ant_1_move);

            var _st_black_ant_1_delete = new DeleteOnEvent(_st_black_ant_1, (int)CUTSCENE_LIST.SCENE_7);
            _st_black_ant_1.AddComponent(_st_black_ant_1_delete);
            result.Add(_st_black_ant_1);

            Entity _st_black_ant_2 = new Entity();
            Texture2D _st_black_ant_2_spr = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/backrow/armour_ant");
            var _st_black_ant_2_pic = new PositionInformationComponent();
            _st_black_ant_2_pic.Position = new Vector3(1920 + _st_black_ant_2_spr.Width / 4, 560, 0);
            _st_black_ant_2.AddComponent(_st_black_ant_2_pic);
            var _st_black_ant_2_graphics = new AnAnimation(
                _st_black_ant_2_pic,
                _st_black_ant_2_spr,
                new Vector2(_st_black_ant_2_spr.Width / 2, _st_black_ant_2_spr.Height),
                100,
                2, true,
                GRAPHICS_LAYER.BACK1);
            _st_black_ant_2_graphics.Alpha = 0f;
            _st_black_ant_2.AddComponent(_st_black_ant_2_graphics);

            var _st_black_ant_2_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _st_black_ant_2_graphics, 100, 0);
            _st_black_ant_2.AddComponent(_st_black_ant_2_fade_in);

            var _st_black_ant_2_move = new EventLinearMovement(
                _st_black_ant_2,
                (int)CUTSCENE_LIST.SCENE_6,
                _st_black_ant_2_pic, _st_black_ant_2_pic.Position, _st_black_ant_2_pic.Position + new Vector3(-1300, 0, 0),
                0, 20 * 1000,
                false, false, true);
            // Elapsed is preset to 5000 of the 20000 ms run, a quarter of it. On a linear path
            // that is 0.25 × 1300 = 325 px already covered when SCENE_6 arrives.
            _st_black_ant_2_move.Elapsed = 5 * 1000;
            _st_black_ant_2.AddComponent(_st_black_ant_2_move);

            var _st_black_ant_2_delete = new DeleteOnEvent(_st_black_ant_2, (int)CUTSCENE_LIST.SCENE_7);
            _st_black_ant_2.AddComponent(_st_black_ant_2_delete);
            result.Add(_st_black_ant_2);

            Entity _st_black_ant_3 = new Entity();
            Texture2D _st_black_ant_3_spr = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/backrow/fire_ant");
            var _st_black_ant_3_pic = new PositionInformationComponent();
            _st_black_ant_3_pic.Position = new Vector3(1920 + _st_black_ant_3_spr.Width / 4, 520, 0);
            _st_black_ant_3.AddComponent(_st_black_ant_3_pic);
            var _st_black_ant_3_graphics = new AnAnimation(
                _st_black_ant_3_pic,
                _st_black_ant_3_spr,
                new Vector2(_st_black_ant_3_spr.Width / 2, _st_black_ant_3_spr.Height),
                100,
                2, true,
                GRAPHICS_LAYER.BACK2);
            _st_black_ant_3_graphics.Alpha = 0f;
            _st_black_ant_3.AddComponent(_st_black_ant_3_graphics);

            var _st_black_ant_3_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _st_black_ant_3_graphics, 100, 0);
            _st_black_ant_3.AddComponent(_st_black_ant_3_fade_in);

            var _st_black_ant_3_move = new EventLinearMovement(
                _st_black_ant_3,
                (int)CUTSCENE_LIST.SCENE_6,
                _st_black_ant_3_pic, _st_black_ant_3_pic.Position, _st_black_ant_3_pic.Position + new Vector3(-1300, 0, 0),
                0, 23 * 1000,
                false, false, true);
            // 10000 of 23000 ms is about 43%, or about 565 px of the 1300 px path. This ant is on
            // BACK2 and slightly higher, at Y 520.
            _st_black_ant_3_move.Elapsed = 10 * 1000;
            _st_black_ant_3.AddComponent(_st_black_ant_3_move);

            var _st_black_ant_3_delete = new DeleteOnEvent(_st_black_ant_3, (int)CUTSCENE_LIST.SCENE_7);
            _st_black_ant_3.AddComponent(_st_black_ant_3_delete);
            result.Add(_st_black_ant_3);

            /* Flies */
            Entity _st_black_fly_1 = new Entity();
            Texture2D _st_black_fly_1_spr = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/backrow/fly");
            var _st_black_fly_1_pic = new PositionInformationComponent();
            // The fly's start uses half the full texture width instead of a quarter. The third
            // animation argument is 30 for flies, 100 for ants and 200 for pill bugs.
            _st_black_fly_1_pic.Position = new Vector3(1920 + _st_black_fly_1_spr.Width / 2, 430, 0);
            _st_black_fly_1.AddComponent(_st_black_fly_1_pic);
            var _st_black_fly_1_graphics = new AnAnimation(
                _st_black_fly_1_pic,
                _st_black_fly_1_spr,
                new Vector2(_st_black_fly_1_spr.Width / 2, _st_black_fly_1_spr.Height),
                30,
                2, true,
                GRAPHICS_LAYER.BACK1);
            _st_black_fly_1_graphics.Alpha = 0f;
            _st_black_fly_1.AddComponent(_st_black_fly_1_graphics);

            var _st_black_fly_1_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _st_black_fly_1_graphics, 100, 0);
            _st_black_fly_1.AddComponent(_st_black_fly_1_fade_in);

            var _st_black_fly_1_move = new EventLinearMovement(
                _st_black_fly_1,
                (int)CUTSCENE_LIST.SCENE_6,
                _st_black_fly_1_pic, _st_black_fly_1_pic.Position, _st_black_fly_1_pic.Position + new Vector3(-1300, 0, 0),
                0, 15 * 1000,
                false, false, true);
            // 5000 of 15000 ms is a third of the run, about 433 px of 1300.
            _st_black_fly_1_move.Elapsed = 5 * 1000;
            _st_black_fly_1.AddComponent(_st_black_fly_1_move);

            var _st_black_fly_1_delete = new DeleteOnEvent(_st_black_fly_1, (int)CUTSCENE_LIST.SCENE_7);
            _st_black_fly_1.AddComponent(_st_black_fly_1_delete);
            result.Add(_st_black_fly_1);

            /* Pill Bugs */
            Entity _st_black_pbug_1 = new Entity();
            Texture2D _st_black_pbug_1_spr = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/backrow/pill_bug");
            var _st_black_pbug_1_pic = new PositionInformationComponent();
            _st_black_pbug_1_pic.Position = new Vector3(1920 + _st_black_pbug_1_spr.Width / 2, 500, 0);
            _st_black_pbug_1.AddComponent(_st_black_pbug_1_pic);
            var _st_black_pbug_1_graphics = new AnAnimation(
                _st_black_pbug_1_pic,
                _st_black_pbug_1_spr,
                new Vector2(_st_black_pbug_1_spr.Width / 2, _st_black_pbug_1_spr.Height),
                200,
                2, true,
                GRAPHICS_LAYER.BACK2);
            _st_black_pbug_1_graphics.Alpha = 0f;
            _st_black_pbug_1.AddComponent(_st_black_pbug_1_graphics);

            var _st_black_pbug_1_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _st_black_pbug_1_graphics, 100, 0);
            _st_black_pbug_1.AddComponent(_st_black_pbug_1_fade_in);

            // The only back-row move of 1500 px. Elapsed 18000 of 25000 is 72%, which corresponds
            // to 1080 px already covered.
            var _st_black_pbug_1_move = new EventLinearMovement(
                _st_black_pbug_1,
                (int)CUTSCENE_LIST.SCENE_6,
                _st_black_pbug_1_pic, _st_black_pbug_1_pic.Position, _st_black_pbug_1_pic.Position + new Vector3(-1500, 0, 0),
                0, 25 * 1000,
                false, false, true);
            _st_black_pbug_1_move.Elapsed = 18 * 1000;
            _st_black_pbug_1.AddComponent(_st_black_pbug_1_move);

            var _st_black_pbug_1_delete = new DeleteOnEvent(_st_black_pbug_1, (int)CUTSCENE_LIST.SCENE_7);
            _st_black_pbug_1.AddComponent(_st_black_pbug_1_delete);
            result.Add(_st_black_pbug_1);

            Entity _st_black_pbug_2 = new Entity();
            Texture2D _st_black_pbug_2_spr = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/frontrow/pill_bug");
            var _st_black_pbug_2_pic = new PositionInformationComponent();
            // This front-row pill bug walks the other way, from the fixed point (600, 700) right
            // by 1600 px. With the same 18000 of 25000 preset, 0.72 × 1600 = 1152 px, so it starts
            // near X 1752.
            _st_black_pbug_2_pic.Position = new Vector3(600, 700, 0);
            _st_black_pbug_2.AddComponent(_st_black_pbug_2_pic);
            var _st_black_pbug_2_graphics = new AnAnimation(
                _st_black_pbug_2_pic,
                _st_black_pbug_2_spr,
                new Vector2(_st_black_pbug_2_spr.Width / 2, _st_black_pbug_2_spr.Height),
                200,
                2, true,
                GRAPHICS_LAYER.FRONT1);
            _st_black_pbug_2_graphics.Alpha = 0f;
            _st_black_pbug_2.AddComponent(_st_black_pbug_2_graphics);

            var _st_black_pbug_2_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _st_black_pbug_2_graphics, 100, 0);
            _st_black_pbug_2.AddComponent(_st_black_pbug_2_fade_in);

            var _st_black_pbug_2_move = new EventLinearMovement(
                _st_black_pbug_2,
                (int)CUTSCENE_LIST.SCENE_6,
                _st_black_pbug_2_pic, _st_black_pbug_2_pic.Position, _st_black_pbug_2_pic.Position + new Vector3(1600, 0, 0),
                0, 25 * 1000,
                false, false, true);
            _st_black_pbug_2_move.Elapsed = 18 * 1000;
            _st_black_pbug_2.AddComponent(_st_black_pbug_2_move);

            var _st_black_pbug_2_delete = new DeleteOnEvent(_st_black_pbug_2, (int)CUTSCENE_LIST.SCENE_7);
            _st_black_pbug_2.AddComponent(_st_black_pbug_2_delete);
            result.Add(_st_black_pbug_2);
            #endregion Part Four- Black Ants

            #region Part Five - Orange Ants
            /* Ants */
            Entity _st_orange_ant_1 = new Entity();
            // Front row, walking left to right from fixed coordinates around X 600 to 620, each
            // moving 1600 px. Unlike the back row, their starts do not depend on texture width.
            Texture2D _st_orange_ant_1_spr = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/frontrow/normal_ant");
            var _st_orange_ant_1_pic = new PositionInformationComponent();
            _st_orange_ant_1_pic.Position = new Vector3(620, 720, 0);
            _st_orange_ant_1.AddComponent(_st_orange_ant_1_pic);
            var _st_orange_ant_1_graphics = new AnAnimation(
                _st_orange_ant_1_pic,
                _st_orange_ant_1_spr,
                new Vector2(_st_orange_ant_1_spr.Width / 2, _st_orange_ant_1_spr.Height),
                100,
                2, true,
                GRAPHICS_LAYER.FRONT1);
            _st_orange_ant_1_graphics.Alpha = 0f;
            _st_orange_ant_1.AddComponent(_st_orange_ant_1_graphics);

            var _st_orange_ant_1_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _st_orange_ant_1_graphics, 100, 0);
            _st_orange_ant_1.AddComponent(_st_orange_ant_1_fade_in);

            var _st_orange_ant_1_move = new EventLinearMovement(
                _st_orange_ant_1,
                (int)CUTSCENE_LIST.SCENE_6,
                _st_orange_ant_1_pic, _st_orange_ant_1_pic.Position, _st_orange_ant_1_pic.Position + new Vector3(1600, 0, 0),
                0, 10 * 1000,
                false, false, true);
            // Elapsed is set to 0, so this ant runs its full 10000 ms path, about 0.16 px per ms.
            _st_orange_ant_1_move.Elapsed = 0 * 1000;
            _st_orange_ant_1.AddComponent(_st_orange_ant_1_move);

            var _st_orange_ant_1_delete = new DeleteOnEvent(_st_orange_ant_1, (int)CUTSCENE_LIST.SCENE_7);
            _st_orange_ant_1.AddComponent(_st_orange_ant_1_delete);
            result.Add(_st_orange_ant_1);

            Entity _st_orange_ant_2 = new Entity();
            Texture2D _st_orange_ant_2_spr = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/frontrow/fire_ant");
            var _st_orange_ant_2_pic = new PositionInformationComponent();
            _st_orange_ant_2_pic.Position = new Vector3(600, 680, 0);
            _st_orange_ant_2.AddComponent(_st_orange_ant_2_pic);
            var _st_orange_ant_2_graphics = new AnAnimation(
                _st_orange_ant_2_pic,
                _st_orange_ant_2_spr,
                new Vector2(_st_orange_ant_2_spr.Width / 2, _st_orange_ant_2_spr.Height),
                100,
                2, true,
                GRAPHICS_LAYER.MAIN);
            _st_orange_ant_2_graphics.Alpha = 0f;
            _st_orange_ant_2.AddComponent(_st_orange_ant_2_graphics);

            var _st_orange_ant_2_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _st_orange_ant_2_graphics, 100, 0);
            _st_orange_ant_2.AddComponent(_st_orange_ant_2_fade_in);

            var _st_orange_ant_2_move = new EventLinearMovement(
                _st_orange_ant_2,
                (int)CUTSCENE_LIST.SCENE_6,
                _st_orange_ant_2_pic, _st_orange_ant_2_pic.Position, _st_orange_ant_2_pic.Position + new Vector3(1600, 0, 0),
                0, 14 * 1000,
                false, false, true);
            // 10000 of 14000 ms is about 71%, or about 1143 px of 1600, so it appears near X 1743.
            // It is on MAIN, not FRONT1 like the rest of this group.
            _st_orange_ant_2_move.Elapsed = 10 * 1000;
            _st_orange_ant_2.AddComponent(_st_orange_ant_2_move);

            var _st_orange_ant_2_delete = new DeleteOnEvent(_st_orange_ant_2, (int)CUTSCENE_LIST.SCENE_7);
            _st_orange_ant_2.AddComponent(_st_orange_ant_2_delete);
            result.Add(_st_orange_ant_2);

            Entity _st_orange_ant_3 = new Entity();
            Texture2D _st_orange_ant_3_spr = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/frontrow/armour_ant");
            var _st_orange_ant_3_pic = new PositionInformationComponent();
            _st_orange_ant_3_pic.Position = new Vector3(600, 740, 0);
            _st_orange_ant_3.AddComponent(_st_orange_ant_3_pic);
            var _st_orange_ant_3_graphics = new AnAnimation(
                _st_orange_ant_3_pic,
                _st_orange_ant_3_spr,
                new Vector2(_st_orange_ant_3_spr.Width / 2, _st_orange_ant_3_spr.Height),
                100,
                2, true,
                GRAPHICS_LAYER.FRONT1);
            _st_orange_ant_3_graphics.Alpha = 0f;
            _st_orange_ant_3.AddComponent(_st_orange_ant_3_graphics);

            var _st_orange_ant_3_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _st_orange_ant_3_graphics, 100, 0);
            _st_orange_ant_3.AddComponent(_st_orange_ant_3_fade_in);

            var _st_orange_ant_3_move = new EventLinearMovement(
                _st_orange_ant_3,
                (int)CUTSCENE_LIST.SCENE_6,
                _st_orange_ant_3_pic, _st_orange_ant_3_pic.Position, _st_orange_ant_3_pic.Position + new Vector3(1600, 0, 0),
                0, 16 * 1000,
                false, false, true);
            // 10000 of 16000 ms is 62.5%, which is exactly 1000 px of 1600, so it starts near X
            // 1600.
            _st_orange_ant_3_move.Elapsed = 10 * 1000;
            _st_orange_ant_3.AddComponent(_st_orange_ant_3_move);

            var _st_orange_ant_3_delete = new DeleteOnEvent(_st_orange_ant_3, (int)CUTSCENE_LIST.SCENE_7);
            _st_orange_ant_3.AddComponent(_st_orange_ant_3_delete);
            result.Add(_st_orange_ant_3);

            /* Flies */
            Entity _st_orange_fly_1 = new Entity();
            Texture2D _st_orange_fly_1_spr = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/frontrow/fly");
            var _st_orange_fly_1_pic = new PositionInformationComponent();
            _st_orange_fly_1_pic.Position = new Vector3(620, 550, 0);
            _st_orange_fly_1.AddComponent(_st_orange_fly_1_pic);
            var _st_orange_fly_1_graphics = new AnAnimation(
                _st_orange_fly_1_pic,
                _st_orange_fly_1_spr,
                new Vector2(_st_orange_fly_1_spr.Width / 2, _st_orange_fly_1_spr.Height),
                30,
                2, true,
                GRAPHICS_LAYER.FRONT1);
            _st_orange_fly_1_graphics.Alpha = 0f;
            _st_orange_fly_1.AddComponent(_st_orange_fly_1_graphics);

            var _st_orange_fly_1_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _st_orange_fly_1_graphics, 100, 0);
            _st_orange_fly_1.AddComponent(_st_orange_fly_1_fade_in);

            var _st_orange_fly_1_move = new EventLinearMovement(
                _st_orange_fly_1,
                (int)CUTSCENE_LIST.SCENE_6,
                _st_orange_fly_1_pic, _st_orange_fly_1_pic.Position, _st_orange_fly_1_pic.Position + new Vector3(1600, 0, 0),
                0, 9 * 1000,
                false, false, true);
            // Crosses 1600 px in 9000 ms from zero Elapsed, about 0.18 px per ms, the quickest
            // mover in the scene.
            _st_orange_fly_1_move.Elapsed = 0 * 1000;
            _st_orange_fly_1.AddComponent(_st_orange_fly_1_move);

            var _st_orange_fly_1_delete = new DeleteOnEvent(_st_orange_fly_1, (int)CUTSCENE_LIST.SCENE_7);
            _st_orange_fly_1.AddComponent(_st_orange_fly_1_delete);
            result.Add(_st_orange_fly_1);

            Entity _st_orange_fly_2 = new Entity();
            Texture2D _st_orange_fly_2_spr = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/frontrow/fly");
            var _st_orange_fly_2_pic = new PositionInformationComponent();
            _st_orange_fly_2_pic.Position = new Vector3(620, 510, 0);
            _st_orange_fly_2.AddComponent(_st_orange_fly_2_pic);
            var _st_orange_fly_2_graphics = new AnAnimation(
                _st_orange_fly_2_pic,
                _st_orange_fly_2_spr,
                new Vector2(_st_orange_fly_2_spr.Width / 2, _st_orange_fly_2_spr.Height),
                30,
                2, true,
                GRAPHICS_LAYER.FRONT1);
            _st_orange_fly_2_graphics.Alpha = 0f;
            _st_orange_fly_2.AddComponent(_st_orange_fly_2_graphics);

            var _st_orange_fly_2_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _st_orange_fly_2_graphics, 100, 0);
            _st_orange_fly_2.AddComponent(_st_orange_fly_2_fade_in);

            var _st_orange_fly_2_move = new EventLinearMovement(
                _st_orange_fly_2,
                (int)CUTSCENE_LIST.SCENE_6,
                _st_orange_fly_2_pic, _st_orange_fly_2_pic.Position, _st_orange_fly_2_pic.Position + new Vector3(1600, 0, 0),
                0, 13 * 1000,
                false, false, true);
            // 3000 of 13000 ms is about 23%, or about 369 px, so it starts near X 989.
            _st_orange_fly_2_move.Elapsed = 3 * 1000;
            _st_orange_fly_2.AddComponent(_st_orange_fly_2_move);

            var _st_orange_fly_2_delete = new DeleteOnEvent(_st_orange_fly_2, (int)CUTSCENE_LIST.SCENE_7);
            _st_orange_fly_2.AddComponent(_st_orange_fly_2_delete);
            result.Add(_st_orange_fly_2);
            #endregion Part Five- Orange Ants

            #region Part Six - Front Row Objects
            // Front-Row Objects
            Entity _background_wall = new Entity();
            Texture2D _bg_wall_tex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/back_rock");
            var _bg_wall_pic = new PositionInformationComponent();
            // The back rock's X is half its width short of 1920, aligning it right. Y is 540 plus
            // half its height plus 30, so a 400 px tall image gives 770.
            _bg_wall_pic.Position = new Vector3(1920 - _bg_wall_tex.Width / 2, 540 + _bg_wall_tex.Height / 2 + 30, 0);
            _background_wall.AddComponent(_bg_wall_pic);
            var _bg_wall_spr = new GxStaticImage(_bg_wall_pic, _bg_wall_tex, new Vector2(_bg_wall_tex.Width, _bg_wall_tex.Height), _bg_wall_tex.Bounds, GRAPHICS_LAYER.MAIN);
            _bg_wall_spr.Alpha = 0f;
            _background_wall.AddComponent(_bg_wall_spr);

            var _bg_wall_show = new GxShowOnEvent(_bg_wall_spr, (int)CUTSCENE_LIST.SCENE_6);
            _background_wall.AddComponent(_bg_wall_show);

            var _bg_wall_delete = new DeleteOnEvent(_background_wall, (int)CUTSCENE_LIST.SCENE_7);
            _background_wall.AddComponent(_bg_wall_delete);
            result.Add(_background_wall);

            // Alex's sprite, hop path, sweat, faces, bubbles, toy and subtitles all go on this one
            // entity, so the single DeleteOnEvent on SCENE_7 removes them together.
            Entity _alex_s = new Entity();
            Texture2D _alex_s_tex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/alex");
            var _alex_s_pic = new PositionInformationComponent();
            // Starts 50 px further left than a plain width-based start and lower than the ground
            // line, at 1080 - 188 = 892.
            _alex_s_pic.Position = new Vector3(0 - _alex_s_tex.Width / 2 - 50, 1080 - 188, 0);
            _alex_s.AddComponent(_alex_s_pic);
            var _alex_s_spr = new GxStaticImage(_alex_s_pic, _alex_s_tex, new Vector2(_alex_s_tex.Width, _alex_s_tex.Height), _alex_s_tex.Bounds, GRAPHICS_LAYER.FRONT2);
            _alex_s_spr.Alpha = 0f;
            _alex_s.AddComponent(_alex_s_spr);

            var _alex_s_show = new GxShowOnEvent(_alex_s_spr, (int)CUTSCENE_LIST.SCENE_6);
            _alex_s.AddComponent(_alex_s_show);
            
            // Moves only _alex_s_pic. The sweat, face, bubble and toy images each have their own
            // position components, so they stay at fixed screen coordinates and do not follow this
            // path.
            var _alex_move = new BSplineWaypointMovement(_alex_s_pic, (int)CUTSCENE_LIST.SCENE_6);
            // Times in ms, with positions offset from a copy of the start. Every 1000 ms Alex
            // advances 100 px, with a point 20 px higher at each half second (screen Y grows
            // downward), so he hops. Each ground-level point from 1000 to 7000 is listed twice,
            // which pulls the B-spline closer to it so every hop lands. In total he covers 700 px
            // in 7000 ms.
            _alex_move.Points = new List<Waypoint>()
            {
                new Waypoint(0, _alex_s_pic.Position),
                new Waypoint(500, _alex_s_pic.Position + new Vector3(50, -20, 0)),
                new Waypoint(1000, _alex_s_pic.Position + new Vector3(100, 0, 0)),
                new Waypoint(1000, _alex_s_pic.Position + new Vector3(100, 0, 0)),
                new Waypoint(1500, _alex_s_pic.Position + new Vector3(150, -20, 0)),
                new Waypoint(2000, _alex_s_pic.Position + new Vector3(200, 0, 0)),
                new Waypoint(2000, _alex_s_pic.Position + new Vector3(200, 0, 0)),
                new Waypoint(2500, _alex_s_pic.Position + new Vector3(250, -20, 0)),
                new Waypoint(3000, _alex_s_pic.Position + new Vector3(300, 0, 0)),
                new Waypoint(3000, _alex_s_pic.Position + new Vector3(300, 0, 0)),
                new Waypoint(3500, _alex_s_pic.Position + new Vector3(350, -20, 0)),
                new Waypoint(4000, _alex_s_pic.Position + new Vector3(400, 0, 0)),
                new Waypoint(4000, _alex_s_pic.Position + new Vector3(400, 0, 0)),
                new Waypoint(4500, _alex_s_pic.Position + new Vector3(450, -20, 0)),
                new Waypoint(5000, _alex_s_pic.Position + new Vector3(500, 0, 0)),
                new Waypoint(5000, _alex_s_pic.Position + new Vector3(500, 0, 0)),
                new Waypoint(5500, _alex_s_pic.Position + new Vector3(550, -20, 0)),
                new Waypoint(6000, _alex_s_pic.Position + new Vector3(600, 0, 0)),
                new Waypoint(6000, _alex_s_pic.Position + new Vector3(600, 0, 0)),
                new Waypoint(6500, _alex_s_pic.Position + new Vector3(650, -20, 0)),
                new Waypoint(7000, _alex_s_pic.Position + new Vector3(700, 0, 0)),
                new Waypoint(7000, _alex_s_pic.Position + new Vector3(700, 0, 0)),
            };
            _alex_move.IsSystemComponent = true;
            // The hops wait 1000 ms after SCENE_6, the same span as the opening black cover.
            _alex_move.StartDelay = 1000;
            _alex_s.AddComponent(_alex_move);

            Texture2D _alex_sweat_tex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/sweat_bead");
            var _alex_sweat_pic = new PositionInformationComponent();
            _alex_sweat_pic.Position = new Vector3(500, 630, 0);
            _alex_s.AddComponent(_alex_sweat_pic);
            // Sweat is drawn on FRONT3, above Alex's FRONT2 sprite.
            var _alex_sweat_spr = new GxStaticImage(_alex_sweat_pic, _alex_sweat_tex, new Vector2(_alex_sweat_tex.Width, _alex_sweat_tex.Height), _alex_sweat_tex.Bounds, GRAPHICS_LAYER.FRONT3, false, new Vector2(0, -100));
            _alex_sweat_spr.Alpha = 0f;
            _alex_s.AddComponent(_alex_sweat_spr); 

            // The sweat plays twice with matching components. At 9000 it fades in over 500 ms and
            // slides 50 px down over 2000 ms, then fades out at 11000. The same happens at 19000
            // and 21000, lining up with the second and fourth subtitles.
            var _sweat_fade_in_1 = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_sweat_spr, 9 * 1000, 0.5 * 1000);
            _sweat_fade_in_1.IsSystemComponent = true;
            _alex_s.AddComponent(_sweat_fade_in_1);

            var _sweat_fade_in_2 = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_sweat_spr, 19 * 1000, 0.5 * 1000);
            _sweat_fade_in_2.IsSystemComponent = true;
            _alex_s.AddComponent(_sweat_fade_in_2);

            var _sweat_move_1 = new EventLinearMovement(_alex_s, (int)CUTSCENE_LIST.SCENE_6, _alex_sweat_pic, _alex_sweat_pic.Position, _alex_sweat_pic.Position + new Vector3(0, 50, 0), 9 * 1000, 2 * 1000, false, false);
            _sweat_move_1.IsSystemComponent = true;
            _alex_s.AddComponent(_sweat_move_1);

            // Start and end are the same Vector3 copies as the first move, (500, 630) to (500,
            // 680), so the second drop is given the top position again as its start.
            var _sweat_move_2 = new EventLinearMovement(_alex_s, (int)CUTSCENE_LIST.SCENE_6, _alex_sweat_pic, _alex_sweat_pic.Position, _alex_sweat_pic.Position + new Vector3(0, 50, 0), 19 * 1000, 2 * 1000, false, false);
            _sweat_move_2.IsSystemComponent = true;
            _alex_s.AddComponent(_sweat_move_2);

            var _sweat_fade_out_1 = new GxLinearFadeOutOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_sweat_spr, 11 * 1000, 0.5 * 1000);
            _sweat_fade_out_1.IsSystemComponent = true;
            _alex_s.AddComponent(_sweat_fade_out_1);

            var _sweat_fade_out_2 = new GxLinearFadeOutOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_sweat_spr, 21 * 1000, 0.5 * 1000);
            _sweat_fade_out_2.IsSystemComponent = true;
            _alex_s.AddComponent(_sweat_fade_out_2);

            // The angry brow and mouth arrive together at 14000, with the third subtitle. The brow
            // and the king_goo bubble leave at 18000, while the mouth stays until 24000, through
            // the fourth subtitle.
            Texture2D _alex_exp_1 = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/angry_expression");
            var _alex_exp_1_pic = new PositionInformationComponent();
            _alex_exp_1_pic.Position = new Vector3(490, 530, 0);
            _alex_s.AddComponent(_alex_exp_1_pic);
            var _alex_exp_1_spr = new GxStaticImage(_alex_exp_1_pic, _alex_exp_1, new Vector2(_alex_exp_1.Width, _alex_exp_1.Height), _alex_exp_1.Bounds, GRAPHICS_LAYER.FRONT3);
            _alex_exp_1_spr.Alpha = 0f;
            _alex_s.AddComponent(_alex_exp_1_spr);

            var _exp_1_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_exp_1_spr, 14 * 1000, 0.5 * 1000);
            _exp_1_fade_in.IsSystemComponent = true;
            _alex_s.AddComponent(_exp_1_fade_in);

            var _exp_1_fade_out = new GxLinearFadeOutOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_exp_1_spr, 18 * 1000, 0.5 * 1000);
            _exp_1_fade_out.IsSystemComponent = true;
            _alex_s.AddComponent(_exp_1_fade_out);

            Texture2D _alex_mou_1 = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/angry_mouth");
            var _alex_mou_1_pic = new PositionInformationComponent();
            _alex_mou_1_pic.Position = new Vector3(520, 575, 0);
            _alex_s.AddComponent(_alex_mou_1_pic);
            var _alex_mou_1_spr = new GxStaticImage(_alex_mou_1_pic, _alex_mou_1, new Vector2(_alex_mou_1.Width, _alex_mou_1.Height), _alex_mou_1.Bounds, GRAPHICS_LAYER.FRONT3);
            _alex_mou_1_spr.Alpha = 0f;
            _alex_s.AddComponent(_alex_mou_1_spr);

            var _mou_1_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_mou_1_spr, 14 * 1000, 0 * 1000);
            _mou_1_fade_in.IsSystemComponent = true;
            _alex_s.AddComponent(_mou_1_fade_in);

            var _mou_1_fade_out = new GxLinearFadeOutOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_mou_1_spr, 24 * 1000, 0 * 1000);
            _mou_1_fade_out.IsSystemComponent = true;
            _alex_s.AddComponent(_mou_1_fade_out);

            Texture2D _alex_t_1 = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/king_goo_bubble");
            var _alex_t_1_pic = new PositionInformationComponent();
            _alex_t_1_pic.Position = new Vector3(720, 505, 0);
            _alex_s.AddComponent(_alex_t_1_pic);
            var _alex_t_1_spr = new GxStaticImage(_alex_t_1_pic, _alex_t_1, new Vector2(_alex_t_1.Width, _alex_t_1.Height), _alex_t_1.Bounds, GRAPHICS_LAYER.FRONT3);
            // Drawn at 0.725 of the texture's size.
            _alex_t_1_spr.Scale = 0.725f;
            _alex_t_1_spr.Alpha = 0f;
            _alex_s.AddComponent(_alex_t_1_spr);

            var _t_1_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_t_1_spr, 14 * 1000, 0 * 1000);
            _t_1_fade_in.IsSystemComponent = true;
            _alex_s.AddComponent(_t_1_fade_in);

            var _t_1_fade_out = new GxLinearFadeOutOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_t_1_spr, 18 * 1000, 0 * 1000);
            _t_1_fade_out.IsSystemComponent = true;
            _alex_s.AddComponent(_t_1_fade_out);

            Texture2D _alex_t_2 = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/surprise");
            var _alex_t_2_pic = new PositionInformationComponent();
            _alex_t_2_pic.Position = new Vector3(520, 880, 0);
            _alex_s.AddComponent(_alex_t_2_pic);
            // The surprise image sits low at (520, 880) on FRONT2, scaled 1.3. It spans 24000 to
            // 31000, covering the short exclamation and the toy line.
            var _alex_t_2_spr = new GxStaticImage(_alex_t_2_pic, _alex_t_2, new Vector2(_alex_t_2.Width, _alex_t_2.Height), _alex_t_2.Bounds, GRAPHICS_LAYER.FRONT2, false, new Vector2(0, -200));
            _alex_t_2_spr.Alpha = 0f;
            _alex_t_2_spr.Scale = 1.3f;
            _alex_s.AddComponent(_alex_t_2_spr);

            var _t_2_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_t_2_spr, 24 * 1000, 0 * 1000);
            _t_2_fade_in.IsSystemComponent = true;
            _alex_s.AddComponent(_t_2_fade_in);

            var _t_2_fade_out = new GxLinearFadeOutOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_t_2_spr, 31 * 1000, 0 * 1000);
            _t_2_fade_out.IsSystemComponent = true;
            _alex_s.AddComponent(_t_2_fade_out);


            // Toy Doll
            Texture2D _toy_tex = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/toy_doll");
            var _toy_pic = new PositionInformationComponent();
            // Right-aligned like the back rock and on the 842 ground line. It is shown from 26000,
            // when the toy line starts, until 36000, the end of the scene.
            _toy_pic.Position = new Vector3(1920 - _toy_tex.Width / 2, 1080 - 238, 0);
            _alex_s.AddComponent(_toy_pic);
            var _toy_spr = new GxStaticImage(_toy_pic, _toy_tex, new Vector2(_toy_tex.Width, _toy_tex.Height), _toy_tex.Bounds, GRAPHICS_LAYER.FRONT3);
            _toy_spr.Alpha = 0f;
            _alex_s.AddComponent(_toy_spr); 
            
            var _toy_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _toy_spr, 26 * 1000, 0 * 1000);
            _toy_fade_in.IsSystemComponent = true;
            _alex_s.AddComponent(_toy_fade_in);

            var _toy_fade_out = new GxLinearFadeOutOnEvent((int)CUTSCENE_LIST.SCENE_6, _toy_spr, 36 * 1000, 0 * 1000);
            _toy_fade_out.IsSystemComponent = true;
            _alex_s.AddComponent(_toy_fade_out);

            // The happy face (this expression plus the smile mouth below) appears at 31000 with
            // the last line and stays to 36000, when the surprise image has just gone.
            Texture2D _alex_exp = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/expression");
            var _alex_exp_pic = new PositionInformationComponent();
            _alex_exp_pic.Position = new Vector3(600, 505, 0);
            _alex_s.AddComponent(_alex_exp_pic);
            var _alex_exp_spr = new GxStaticImage(_alex_exp_pic, _alex_exp, new Vector2(_alex_exp.Width, _alex_exp.Height), _alex_exp.Bounds, GRAPHICS_LAYER.FRONT3);
            _alex_exp_spr.Alpha = 0f;
            _alex_s.AddComponent(_alex_exp_spr);

            var _exp_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_exp_spr, 31 * 1000, 0 * 1000);
            _exp_fade_in.IsSystemComponent = true;
            _alex_s.AddComponent(_exp_fade_in);

            var _exp_fade_out = new GxLinearFadeOutOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_exp_spr, 36 * 1000, 0 * 1000);
            _exp_fade_out.IsSystemComponent = true;
            _alex_s.AddComponent(_exp_fade_out);

            Texture2D _alex_mou = ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene6/smile_mouth");
            var _alex_mou_pic = new PositionInformationComponent();
            _alex_mou_pic.Position = new Vector3(525, 571, 0);
            _alex_s.AddComponent(_alex_mou_pic);
            var _alex_mou_spr = new GxStaticImage(_alex_mou_pic, _alex_mou, new Vector2(_alex_mou.Width, _alex_mou.Height), _alex_mou.Bounds, GRAPHICS_LAYER.FRONT3);
            _alex_mou_spr.Alpha = 0f;
            _alex_s.AddComponent(_alex_mou_spr);

            var _mou_fade_in = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_mou_spr, 31 * 1000, 0 * 1000);
            _mou_fade_in.IsSystemComponent = true;
            _alex_s.AddComponent(_mou_fade_in);

            var _mou_fade_out = new GxLinearFadeOutOnEvent((int)CUTSCENE_LIST.SCENE_6, _alex_mou_spr, 36 * 1000, 0 * 1000);
            _mou_fade_out.IsSystemComponent = true;
            _alex_s.AddComponent(_mou_fade_out);

            // Subtitles
            CommonEntityFactory.AddSubtitle(_alex_s, "Alex: Phew! it seems they've lost track of me.", (int)CUTSCENE_LIST.SCENE_6, 5000, 9000);
            CommonEntityFactory.AddSubtitle(_alex_s, "Alex: There does seems to be a whole lot of them though...", (int)CUTSCENE_LIST.SCENE_6, 9000, 14000);
            CommonEntityFactory.AddSubtitle(_alex_s, "Alex: I need to find that green blob and get him to change me back.", (int)CUTSCENE_LIST.SCENE_6, 14000, 19000);
            CommonEntityFactory.AddSubtitle(_alex_s, "Alex: But first, looks like I'll have to find my way through these bugs... in my pajamas...", (int)CUTSCENE_LIST.SCENE_6, 19000, 24000);
            CommonEntityFactory.AddSubtitle(_alex_s, "Alex: Huh?", (int)CUTSCENE_LIST.SCENE_6, 24000, 26000);
            CommonEntityFactory.AddSubtitle(_alex_s, "Alex: My long-lost Captain Courageous Action Plush Toy!", (int)CUTSCENE_LIST.SCENE_6, 26000, 31000);
            CommonEntityFactory.AddSubtitle(_alex_s, "Alex: I have an idea!", (int)CUTSCENE_LIST.SCENE_6, 31000, 35000);

            var _alex_delete = new DeleteOnEvent(_alex_s, (int)CUTSCENE_LIST.SCENE_7);
            _alex_s.AddComponent(_alex_delete);
            result.Add(_alex_s);
            #endregion Part Six - Front Row Objects

            #region Part Seven - Transition Out
            Entity _fade_out = new Entity();
            PositionInformationComponent _fade_out_pic = new PositionInformationComponent();
            // A second full-screen black cover made from the same 1x1 pixel. It is placed at Y
            // 1080 instead of 1085 and drawn on FRONT3 instead of OVERLAY2.
            _fade_out_pic.Position = new Vector3(960, 1080, 0);

            // Black rectangle.
            var _fade_out_spr = new GxStaticImage(_fade_out_pic, pixel, new Vector2(1920, 1080), pixel.Bounds, GRAPHICS_LAYER.FRONT3, true);
            _fade_out_spr.Alpha = 0f;

            // Fades in from 35000 ms over 500 ms, so the screen is black by 35500, 500 ms before
            // the end trigger emits SCENE_7.
            var _fade_out_fade = new GxLinearFadeInOnEvent((int)CUTSCENE_LIST.SCENE_6, _fade_out_spr, 35 * 1000, 0.5 * 1000);
            _fade_out_fade.IsSystemComponent = true;

            var _fade_out_delete = new DeleteOnEvent(_fade_out, (int)CUTSCENE_LIST.SCENE_7);
            _fade_out.AddComponent(_fade_out_delete);
            _fade_out.AddComponent(_fade_out_fade);
            _fade_out.AddComponent(_fade_out_pic);
            _fade_out.AddComponent(_fade_out_spr);
            result.Add(_fade_out);
            #endregion Part Seven - Transition Out

            #region Part Eight - End Trigger
            Entity _end_trigger = new Entity();
            // 36000 ms is the length of this scene. The faces and the toy fade out exactly at
            // 36000, and the black fade finishes at 35500. A shorter delay would send SCENE_7, and
            // with it every DeleteOnEvent in this method, before those steps ran.
            var _trigger = new EventTimerOnEvent((int)CUTSCENE_LIST.SCENE_6, 36000, (int)CUTSCENE_LIST.SCENE_7, false);
            _end_trigger.AddComponent(_trigger);

            // Like every end trigger here, it is removed by the event it emits.
            var _trigger_delete = new DeleteOnEvent(_end_trigger, (int)CUTSCENE_LIST.SCENE_7);
            _end_trigger.AddComponent(_trigger_delete);
            result.Add(_end_trigger);
            #endregion Part Eight - End Trigger

            // Returns 18 entities, each with a DeleteOnEvent keyed to SCENE_7.
            return result;
        }
    }
}
