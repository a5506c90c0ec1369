/*
 * Drives Living Room levels through the shared game to test pausing and the ways a level ends.
 * Each test reaches its case by setting state directly: the player is moved onto the exit, the
 * clock is set to one second, or a results or cookie screen is built with chosen figures. Screen
 * changes are then followed by waiting fixed amounts of game time and clicking where the buttons
 * settle. Every test starts from a reset progress state, through EnterLevel or an explicit Reset,
 * because the game and its static engines are shared with the other test classes.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Player;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Utilities;

namespace MiniExtermV2.Tests;

/// <summary>Pausing a level and the ways it ends: the exit, the clock, the results and cookie screens.</summary>
[Collection("Game")]
public class EndTests
{
    readonly GameFixture game;

    // the pause menu's buttons, and the Continue / Menu buttons of the results and cookie screens
    static readonly Vector2 Resume = new(1500, 415), Restart = new(1500, 615), Menu = new(1500, 815);
    static readonly Vector2 ResultsContinue = new(960, 930), CookieContinue = new(960, 855), CookieMenu = new(960, 975);

    /// <summary>
    /// Unlike the other test classes, this constructor does not reset progress, so each test must
    /// reset it itself.
    /// </summary>
    public EndTests(GameFixture game) => this.game = game;

    static ZoneInfo LivingRoom => PlayerProgressState.Zones[0];
    static IEnumerable<IGraphicsComponent> Drawn => GraphicsEngine.components.SelectMany(layer => layer);
    /// <summary>
    /// Single also checks that exactly one player is drawn, and throws if there is none or more
    /// than one.
    /// </summary>
    static Vector3 Player => Drawn.OfType<PlayerAnimation2>().Single().Position;
    /// <summary>
    /// Only text with Alpha above 0 counts, so text that is present but faded out does not match.
    /// </summary>
    static bool Shown(string text) => Drawn.OfType<GxText>().Any(t => t.Text == text && t.Alpha > 0);

    void Click(Vector2 at) => game.Click(at.X, at.Y);

    [Fact]
    public void PauseStopsTheLevel_ResumeGoesOn_RestartLoadsItAgain_MenuOpensLevelSelect()
    {
        game.EnterLevel(1);
        game.Press(InputEngine.Action.PAUSE);
        // 1200 ms of game time pass before anything is asserted or clicked on the pause screen.
        game.Run(1200);
        Assert.True(AIEngine.Paused);
        Vector3 paused = Player;
        game.Hold(new Vector2(1, 0), 300);
        // Exact equality: holding right for 300 ms while paused must not move the player at all.
        Assert.Equal(paused, Player);

        Click(Resume);
        Assert.False(AIEngine.Paused);
        game.Hold(new Vector2(1, 0), 300);
        Assert.True(Player.X > paused.X, "the player moves again");

        game.Press(InputEngine.Action.PAUSE);
        game.Run(1200);
        Click(Restart);
        game.Run(100);
        Assert.IsType<LevelLoadScreen>(ScreenManager.currentScreen);
        Assert.True(Shown("1"), "level 1 again");
        // (960, 540) is the middle of the 1920x1080 screen, so a restart leaves the camera back at
        // the centre.
        Assert.Equal(new Vector3(960, 540, 0), GraphicsEngine.camera.Position);

        game.EnterLevel(1);
        game.Press(InputEngine.Action.PAUSE);
        game.Run(1200);
        Click(Menu);
        game.Run(100);
        Assert.IsType<LevelSelectScreen>(ScreenManager.currentScreen);
    }

    [Fact]
    public void TheExitEndsLevel1InVictory_ResultsThenCookiesThenLevel2_AndTheSaveHasIt()
    {
        game.EnterLevel(1);
        // x 1536 is column 8 at 192 per cell; placing the player there directly skips walking to
        // the exit.
        Drawn.OfType<PlayerAnimation2>().Single().Position = new Vector3(1536, 140, 0);
        game.Run(500);
        Assert.True(AIEngine.Paused, "the victory banner");

        game.Run(5000);
        Assert.IsType<ResultsScreen>(ScreenManager.currentScreen);
        Assert.Equal(new Vector3(960, 540, 0), GraphicsEngine.camera.Position);
        SaveData save = GameSaveUtilities.LoadProfile(PlayerProgressState.profileNumber);
        // The level lists are zero-based, so Levels[1] is level 2, which the victory unlocks in
        // the saved profile.
        Assert.Equal(LevelStatus.UNLOCKED, save.LivingRoom.Levels[1].State);
        Assert.True(save.LivingRoom.Levels[0].TopScore > 0, "level 1's score is saved");

        game.Run(4600);
        Click(ResultsContinue);
        game.Run(2100);
        Assert.IsType<CookieToHeartScreen>(ScreenManager.currentScreen);

        game.Run(2100);
        Click(CookieContinue);
        game.Run(2100);
        Assert.IsType<LevelLoadScreen>(ScreenManager.currentScreen);
        Assert.True(Shown("2"), "level 2's load screen");
    }

    [Fact]
    public void WhenTheTimeRunsOut_ResultsInTimeOverThenCookiesThenTheSameLevel()
    {
        game.EnterLevel(1);
        // With one second left, the 1500 ms that follow are enough for the clock to run out.
        GraphicsEngine.inGameUI.SecondsRemaining = 1;
        game.Run(1500);
        Assert.True(AIEngine.Paused, "the time banner");

        game.Run(5000);
        Assert.IsType<ResultsScreen>(ScreenManager.currentScreen);
        // Unlike a victory, running out of time leaves level 2 locked.
        Assert.Equal(LevelStatus.LOCKED, LivingRoom.Levels[1].Status);

        game.Run(4600);
        Click(ResultsContinue);
        game.Run(4200);
        Click(CookieContinue);
        game.Run(2100);
        Assert.IsType<LevelLoadScreen>(ScreenManager.currentScreen);
        Assert.True(Shown("1"), "level 1's load screen");
    }

    [Fact]
    public void CookieToHeartsMenuOpensLevelSelect()
    {
        PlayerProgressState.Reset();
        game.Show(new CookieToHeartScreen(0, LivingRoom, LivingRoom.Levels[0], 2, true, false));
        game.Run(2100);

        Click(CookieMenu);
        game.Run(1600);

        Assert.IsType<LevelSelectScreen>(ScreenManager.currentScreen);
    }

    [Fact]
    public void CookiesReachingTheNextHeartsCountGiveANewHeart()
    {
        PlayerProgressState.Reset();
        // Nine cookies before the results screen; all three cookies from it bring the total to 12,
        // which is checked right after Show.
        PlayerProgressState.CookiesObtained = 9;
        // all three cookies: time, bugs and health beyond the level's targets
        game.Show(new ResultsScreen(LivingRoom, LivingRoom.Levels[0], 2, ResultsScreen.StageCompletionState.Success, 100, 9, 12, 500, 90, 8, 8));
        // The results screen's constructor has already applied the cookies, since only the one
        // frame run by Show has passed.
        Assert.Equal(16, PlayerProgressState.MaxHealth);
        Assert.Equal(12, PlayerProgressState.CookiesObtained);

        game.Run(4600);
        Click(ResultsContinue);
        game.Run(4000);
        Assert.True(Shown("New heart!"));
    }
}
