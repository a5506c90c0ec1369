using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExtermV2.Tests;

[Collection("Game")]
public class StartTests(GameFixture game)
{
    /// <summary>
    /// Reads one graphics layer, indexed by its GRAPHICS_LAYER value, and keeps the items of type
    /// T.
    /// </summary>
    static IEnumerable<T> Drawn<T>(GRAPHICS_LAYER layer) => GraphicsEngine.components[(int)layer].OfType<T>();

    [Fact]
    public void TheGameOpensOnTheCopyrightScreenWithItsTextsCursorAndContinueButton()
    {
        Assert.IsType<CopyrightScreen>(game.StartScreen);

        game.Show(new CopyrightScreen());
        GxText button = Drawn<GxText>(GRAPHICS_LAYER.OVERLAY3).Single(t => t.Text == "Continue");
        // Past 1920, the right edge of the 1920 px wide screen.
        Assert.True(button.Position.X > 1920, "the button starts off screen");

        game.Run(1700);

        Assert.Contains(Drawn<GxText>(GRAPHICS_LAYER.MAIN), t => t.Text.StartsWith("The following software is a demo release build"));
        Assert.Contains(Drawn<GxText>(GRAPHICS_LAYER.MAIN), t => t.Text == "All assets are property of DorriRio Games.");
        // After 1.7 s the button rests near the centre, at x 940 to 980.
        Assert.InRange(button.Position.X, 940, 980);
        Assert.InRange(button.Position.Y, 990, 1020);
        Assert.NotEmpty(Drawn<GxStaticImage>(GRAPHICS_LAYER.OVERLAY4));
    }

    [Fact]
    public void OkOnTheContinueButtonGoesToTheLogoScreen()
    {
        game.Show(new CopyrightScreen());
        game.Run(1700);

        game.Click(960, 930);

        Assert.IsType<LogoScreen>(ScreenManager.currentScreen);
    }

    [Fact]
    public void OkBesideTheButtonStaysOnTheCopyrightScreen()
    {
        game.Show(new CopyrightScreen());
        game.Run(1700);

        game.Click(960, 500);

        Assert.IsType<CopyrightScreen>(ScreenManager.currentScreen);
    }
}
