using MiniExterm_v2;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExtermV2.Tests;

/// <summary>One running game for the whole test run, stepped frame by frame.</summary>
public sealed class GameFixture : IDisposable
{
    public MiniExterm_v2.MiniExtermV2 Game { get; }

    /// <summary>The screen shown after the first frame.</summary>
    public GameScreen StartScreen { get; }

    public GameFixture()
    {
        Game = new MiniExterm_v2.MiniExtermV2();
        MiniExterm_v2.MiniExtermV2.Self = Game;
        Game.RunOneFrame();
        StartScreen = ScreenManager.currentScreen;
    }

    /// <summary>Runs the game for about this many milliseconds of game time, one update of 16 ms a frame.</summary>
    public void Run(int milliseconds)
    {
        for (int elapsed = 0; elapsed < milliseconds; elapsed += 16)
            Frame();
    }

    private void Frame()
    {
        Game.ResetElapsedTime();
        Game.RunOneFrame();
    }

    /// <summary>Shows a screen the way the screen manager changes screens, dropping all that came before.</summary>
    public void Show(GameScreen screen)
    {
        ScreenManager.ClearAllListsAndEntities = true;
        ScreenManager.nextScreen = screen;
        Frame();
    }

    public void Dispose() => Game.Dispose();
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture> { }
