using System.Reflection;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Entities;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExtermV2.Tests;

/// <summary>The game, with its own Update and Draw run frame by frame on game time.</summary>
public class SteppedGame : MiniExterm_v2.MiniExtermV2
{
    private TimeSpan total;

    // A small back buffer, unsynchronised: the game scales its 1920x1080 virtual screen to it
    public SteppedGame()
    {
        // This runs after the base constructor, on the graphics manager it leaves in
        // GraphicsEngine.
        MiniExterm_v2.Subsystems.Graphics.GraphicsEngine.graphics.PreferredBackBufferWidth = 480;
        MiniExterm_v2.Subsystems.Graphics.GraphicsEngine.graphics.PreferredBackBufferHeight = 270;
        MiniExterm_v2.Subsystems.Graphics.GraphicsEngine.graphics.SynchronizeWithVerticalRetrace = false;
    }

    private int frames;

    /// <summary>
    /// An internal type of the framework, found once by name: if it is absent, GetType returns null
    /// and the type initialiser throws.
    /// </summary>
    private static readonly MethodInfo MainThreadWork = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading")
        .GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);

    /// <summary>Updates one frame; every tenth frame is also drawn and shown (software rendering is slow).</summary>
    public void Step(TimeSpan elapsed)
    {
        total += elapsed;
        GameTime time = new GameTime(total, elapsed);
        // the work other threads hand to the main thread (textures loaded in the background), as the platform's loop runs it
        MainThreadWork.Invoke(null, null);
        Update(time);
        // Frames 10, 20, 30 and on: at 16 ms a frame, one draw every 160 ms of game time.
        if (++frames % 10 == 0)
        {
            Draw(time);
            // EndDraw presents the frame, as the platform's loop does after Draw.
            EndDraw();
        }
    }
}

/// <summary>One running game for the whole test run.</summary>
public sealed class GameFixture : IDisposable
{
    public SteppedGame Game { get; }

    /// <summary>The screen shown after the first frame.</summary>
    public GameScreen StartScreen { get; }

    public GameFixture()
    {
        // saves go under a home of the tests' own
        Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory("miniexterm-home").FullName);
        Game = new SteppedGame();
        // Self is set before the first frame runs.
        MiniExterm_v2.MiniExtermV2.Self = Game;
        Game.RunOneFrame();
        StartScreen = ScreenManager.currentScreen;
    }

    /// <summary>Runs the game for this many milliseconds of game time, 16 ms a frame.</summary>
    public void Run(int milliseconds)
    {
        // Rounded up to whole frames: Run(100) steps 7 frames, 112 ms; Run(0) steps none.
        for (int elapsed = 0; elapsed < milliseconds; elapsed += 16)
            Game.Step(TimeSpan.FromMilliseconds(16));
    }

    /// <summary>Runs frames until something the game does on another thread is done (saves load in real time).</summary>
    public void RunUntil(Func<bool> done)
    {
        // Bounded by 20 s of wall time; when that runs out it returns without failing, and the
        // caller's next assertion fails. The sleep leaves other threads time to work.
        for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(5))
            Run(16);
    }

    /// <summary>Changes to a screen the way the game does when it leaves a family of screens: dropping all, backgrounds too.</summary>
    public void Show(GameScreen screen)
    {
        ScreenManager.ClearAllListsAndEntities = true;
        ScreenFactory.SkyBgCreated = false;
        // A private static flag, reset by reflection like SkyBgCreated, so the next screen builds
        // its backgrounds again.
        typeof(ScreenFactory).GetField("ZoneSpecificBgCreated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        ScreenManager.nextScreen = screen;
        // One frame, in which the manager changes to the next screen.
        Run(16);
    }

    /// <summary>Ok with the cursor at this point, as InputEngine hands on a click or the Ok key.</summary>
    public void Click(float x, float y)
    {
        GameController.AddMessage(new MsgCursor { Position = new Vector2(x, y), OkPressed = true, Alternate = InputEngine.AlternateCursorInput });
        // Two frames, so the click is handled before the caller goes on.
        Run(32);
    }

    /// <summary>A key just pressed, as InputEngine hands it on.</summary>
    public void Press(InputEngine.Action action)
    {
        InputEngine.RawInputMessage raw = new();
        // Only this action is pressed; every other state keeps its default.
        raw.states[(int)action] = (int)InputEngine.PressType.Apressed;
        GameController.AddMessage(raw);
        Run(32);
    }

    public void PressOk() => Press(InputEngine.Action.MENU_CONFIRM);

    /// <summary>Holds a direction (+Y is down) for this many milliseconds, as InputEngine hands on the stick or arrow keys.</summary>
    public void Hold(Vector2 movement, int milliseconds)
    {
        // One movement message each frame: Hold(Right, 100) sends 7.
        for (int elapsed = 0; elapsed < milliseconds; elapsed += 16)
        {
            InputEngine.RawInputMessage raw = new();
            raw.movement = movement;
            GameController.AddMessage(raw);
            Run(16);
        }
    }

    /// <summary>A Living Room level of a new game, entered as its load screen enters it.</summary>
    public void EnterLevel(int number)
    {
        // A new game's progress, so the level starts as a fresh save has it.
        PlayerProgressState.Reset();
        Show(new LevelScreen(PlayerProgressState.Zones[0], PlayerProgressState.Zones[0].Levels[number - 1]));
        Run(500);
    }

    public void Dispose() => Game.Dispose();
}

/// <summary>Records the trigger ids the game sends while it is registered.</summary>
public sealed class TriggerRecorder : IComponent, IDisposable
{
    public List<int> Ids { get; } = new();

    /// <summary>
    /// Registered when made; Dispose unregisters it, so it belongs in a using.
    /// </summary>
    public TriggerRecorder() { Register(); }

    public override void Register()
    {
        base.Register();
        GameController.RegisterComponent(this, MESSAGE_GROUP.TRIGGERS);
    }

    public override void UnRegister()
    {
        base.UnRegister();
        GameController.UnRegister(this);
    }

    public override void ProcessMessage(IMessage message)
    {
        if (message is TriggerEventMessage trigger)
            Ids.Add(trigger.ID);
    }

    public void Dispose() => UnRegister();
}

/// <summary>Where things stand in a level: the cells of the maps in tools/make_levels.py, and the level's physical objects.</summary>
public static class Level
{
    /// <summary>The ways the player is walked: the directions a test holds.</summary>
    public static readonly Vector2 Left = new(-1, 0), Right = new(1, 0), Up = new(0, -1), Down = new(0, 1);

    /// <summary>Where an object standing in cell (c, r) of a map has its feet.</summary>
    public static Vector3 Spot(int c, int r) => new(192 * c, 192 * r - 32, 0);

    /// <summary>Every physical object of the level, moving or static.</summary>
    public static IEnumerable<IPhysicsComponent> Physical()
    {
        // A box far larger than any level, so every object of both trees meets it.
        BoundingBox everywhere = new(new Vector3(-50000, -50000, -500), new Vector3(50000, 50000, 500));
        return PhysicsEngine.dynamicObjectsTree.GetIntersection(everywhere).Concat(PhysicsEngine.staticObjectsTree.GetIntersection(everywhere))
            .OfType<IPhysicsComponent>();
    }

    /// <summary>
    /// Dynamic objects come first; null when no object has this type.
    /// </summary>
    public static IPhysicsComponent Thing(PXObjectType type) => Physical().FirstOrDefault(p => p.ObjType == type);

    /// <summary>The texture an image draws.</summary>
    public static Microsoft.Xna.Framework.Graphics.Texture2D Texture(MiniExterm_v2.Components.Graphics.GxStaticImage image) =>
        (Microsoft.Xna.Framework.Graphics.Texture2D)typeof(MiniExterm_v2.Components.Graphics.GxStaticImage)
            .GetField("image", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(image);
}

/// <summary>
/// Binds the fixture to the collection: one GameFixture for every class in "Game".
/// </summary>
[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture> { }
