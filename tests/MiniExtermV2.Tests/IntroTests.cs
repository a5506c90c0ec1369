/*
 * Plays the logo screen and the introduction cutscene on the shared game, checking how long they
 * take, where the scenes' images stand, and how the intro ends or is skipped. Scene order is read
 * from the trigger ids captured by a TriggerRecorder. Images are located by matching the texture
 * they draw against one loaded through ContentLoader.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExtermV2.Tests;

[Collection("Game")]
public class IntroTests(GameFixture game)
{
    [Fact]
    public void TheLogoShowsThroughItsFadeThenTheIntroStarts()
    {
        game.Show(new LogoScreen());

        game.Run(4900);
        // The logo's fade ends somewhere between 4900 and 5200 ms of game time.
        Assert.IsType<LogoScreen>(ScreenManager.currentScreen);

        game.Run(300);
        Assert.IsType<CutScene>(ScreenManager.currentScreen);
    }

    /// <summary>
    /// Matched by reference against a texture loaded in the test; Single throws unless exactly one
    /// drawn image uses it.
    /// </summary>
    static GxStaticImage Image(Texture2D texture) =>
        GraphicsEngine.components.SelectMany(layer => layer).OfType<GxStaticImage>().Single(i => Level.Texture(i) == texture);

    [Fact]
    public void TheIntroPlaysEveryScene_InOrder_AndEndsOnTheMainMenu()
    {
        using TriggerRecorder triggers = new();
        game.Show(new CutScene(CUTSCENE.INTRODUCTION));

        // scene 4's back debris shakes (trigger 4) about where it waits to rise (trigger 5); scene 7's four laughs stand at their textures' size
        Texture2D debris = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene4/back_debris");
        float shaken = 0;
        bool laughed = false;
        // 125 s of game time in 96 ms steps, about 1302 samples.
        for (int elapsed = 0; elapsed < 125000; elapsed += 96)
        {
            game.Run(96);
            if (triggers.Ids.Contains(4) && !triggers.Ids.Contains(5))
                shaken = Math.Max(shaken, Vector3.Distance(Image(debris).Position, new Vector3(960, 1436, 0)));
            if (triggers.Ids.Contains(8) && !triggers.Ids.Contains(9) && !laughed)
            {
                laughed = true;
                foreach (Texture2D laugh in Enumerable.Range(1, 4).Select(n => ContentLoader.Load<Texture2D>($"Screens/IntroCutScene/Scene7/laugh{n}")))
                    Assert.Equal(new Vector2(laugh.Width, laugh.Height), Image(laugh).Size);
            }
        }
        Assert.InRange(shaken, 1, 5);
        Assert.True(laughed);

        List<int> scenes = triggers.Ids.Where(id => id >= 2 && id <= 13).Distinct().ToList();
        // Distinct keeps first-seen order, so ids 2 to 13 must each have appeared, in ascending
        // order.
        Assert.Equal(Enumerable.Range(2, 12), scenes);
        Assert.IsType<MainMenuScreen>(ScreenManager.currentScreen);
    }

    [Fact]
    public void OkSkipsTheIntroToTheMainMenu()
    {
        game.Show(new CutScene(CUTSCENE.INTRODUCTION));
        game.Run(3000);

        game.PressOk();

        // Only the 32 ms run by PressOk have passed, so the skip takes effect at once.
        Assert.IsType<MainMenuScreen>(ScreenManager.currentScreen);
    }
}
