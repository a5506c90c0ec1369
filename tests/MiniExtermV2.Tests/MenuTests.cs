/*
 * Tests the main menu on the shared game: what it draws, and where each of its four buttons leads.
 * ShowMenu opens the menu and waits 4000 ms so the buttons have flown in and settled before
 * anything is clicked at their resting points. Results are checked through the screen manager, the
 * graphics layers, and private fields read by reflection: the platform's exit flag and the audio
 * engine's Default category volume. The Quit test puts the exit flag back so the shared game can
 * keep running for later tests.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExtermV2.Tests;

[Collection("Game")]
public class MenuTests(GameFixture game)
{
    // where the menu buttons settle, top to bottom: Play, Options, Intro, Quit
    const float ButtonX = 960;
    static readonly float[] ButtonY = [615, 735, 855, 975];

    /// <summary>
    /// Searches only the OVERLAY3 layer; Single throws if a label is missing or appears twice.
    /// </summary>
    static GxText Button(string text) =>
        GraphicsEngine.components[(int)GRAPHICS_LAYER.OVERLAY3].OfType<GxText>().Single(t => t.Text == text);

    void ShowMenu()
    {
        game.Show(new MainMenuScreen());
        game.Run(4000);
    }

    [Fact]
    public void TheMainMenuShowsSkyLeavesTitleAndFourButtonsFlyingIn()
    {
        ShowMenu();

        Assert.Contains(GraphicsEngine.components[(int)GRAPHICS_LAYER.BACK3], c => c is AnWrapHorizontal);
        Assert.Contains(ScreenManager.persistentEntities, e => e.GetComponent<MiniExterm_v2.Components.AI.AiParticles>() != null);
        // An image in FRONT1 whose Y lies between 560 and 600.
        Assert.Contains(GraphicsEngine.components[(int)GRAPHICS_LAYER.FRONT1], c => c is GxStaticImage && c.Position.Y > 560 && c.Position.Y < 600);
        foreach (string text in new[] { "Play", "Options", "Intro", "Quit" })
            Assert.InRange(Button(text).Position.X, 940, 980);
    }

    [Fact]
    public void PlayFliesTheButtonsOutThenOpensProfileSelect()
    {
        ShowMenu();
        game.Click(ButtonX, ButtonY[0]);
        game.Run(1100);

        // After 1100 ms the buttons have moved off the left edge, but the screen has not yet
        // changed.
        Assert.True(Button("Quit").Position.X < 0, "the buttons fly out");
        Assert.IsType<MainMenuScreen>(ScreenManager.currentScreen);

        game.Run(500);
        Assert.IsType<ProfileSelectScreen>(ScreenManager.currentScreen);
    }

    [Fact]
    public void QuitExitsTheGameAfterASecond()
    {
        // The platform's private exit flag, read directly so the game keeps running while the test
        // checks it.
        FieldInfo shouldExit = typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance);
        ShowMenu();
        game.Click(ButtonX, ButtonY[3]);

        game.Run(900);
        // Quit waits about a second: the flag is still clear at 900 ms and set by 1100 ms.
        Assert.False((bool)shouldExit.GetValue(game.Game));
        game.Run(200);
        Assert.True((bool)shouldExit.GetValue(game.Game));
        // Cleared again, otherwise the shared game would stay flagged to exit during later tests.
        shouldExit.SetValue(game.Game, false);
    }

    [Fact]
    public void IntroFadesToBlackPlaysTheIntroAndComesBackToTheMenuWithItsSky()
    {
        ShowMenu();
        game.Click(ButtonX, ButtonY[2]);
        game.Run(1900);
        // A nearly opaque full-screen image in OVERLAY4 marks the fade.
        Assert.Contains(GraphicsEngine.components[(int)GRAPHICS_LAYER.OVERLAY4], c => c is GxStaticImage && c.Alpha > 0.9f && c.Size == new Vector2(1920, 1080));

        game.Run(200);
        Assert.IsType<CutScene>(ScreenManager.currentScreen);
        // The sky's horizontal wrap is gone while the cutscene plays.
        Assert.DoesNotContain(GraphicsEngine.components[(int)GRAPHICS_LAYER.BACK3], c => c is AnWrapHorizontal);

        game.PressOk();
        Assert.IsType<MainMenuScreen>(ScreenManager.currentScreen);
        // Exactly one wrap after returning, so coming back does not create the sky twice.
        Assert.Single(GraphicsEngine.components[(int)GRAPHICS_LAYER.BACK3], c => c is AnWrapHorizontal);
    }

    static float DefaultVolume()
    {
        AudioEngine engine = (AudioEngine)typeof(AudioManager).GetField("audioEngine", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        AudioCategory category = engine.GetCategory("Default");
        // The first element of the category's private volume array, read through reflection.
        return ((float[])typeof(AudioCategory).GetField("_volume", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(category))[0];
    }

    [Fact]
    public void OptionsTurnTheSoundOffAndOnAndGoBack()
    {
        ShowMenu();
        game.Click(ButtonX, ButtonY[1]);
        // Checked right after the click's 32 ms, before the 2500 ms wait.
        Assert.IsType<SettingsScreen>(ScreenManager.currentScreen);
        game.Run(2500);

        // The settings screen reuses the menu's button points: the third turns the sound off, the
        // second turns it back on, and the fourth goes back.
        game.Click(ButtonX, ButtonY[2]);
        Assert.Equal(0f, DefaultVolume());
        game.Click(ButtonX, ButtonY[1]);
        Assert.Equal(1f, DefaultVolume());

        game.Click(ButtonX, ButtonY[3]);
        Assert.IsType<MainMenuScreen>(ScreenManager.currentScreen);
    }
}
