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
        Assert.IsType<LogoScreen>(ScreenManager.currentScreen);

        game.Run(300);
        Assert.IsType<CutScene>(ScreenManager.currentScreen);
    }

    [Fact]
    public void TheIntroPlaysEveryScene_InOrder_AndEndsOnTheMainMenu()
    {
        using TriggerRecorder triggers = new();
        game.Show(new CutScene(CUTSCENE.INTRODUCTION));

        game.Run(125000);

        List<int> scenes = triggers.Ids.Where(id => id >= 2 && id <= 13).Distinct().ToList();
        Assert.Equal(Enumerable.Range(2, 12), scenes);
        Assert.IsType<MainMenuScreen>(ScreenManager.currentScreen);
    }

    [Fact]
    public void OkSkipsTheIntroToTheMainMenu()
    {
        game.Show(new CutScene(CUTSCENE.INTRODUCTION));
        game.Run(3000);

        game.PressOk();

        Assert.IsType<MainMenuScreen>(ScreenManager.currentScreen);
    }
}
