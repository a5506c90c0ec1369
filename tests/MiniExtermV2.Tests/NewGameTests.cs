/*
 * Shows the new-game cutscene or the controls screen through the shared game fixture, advances
 * game time and checks which screen follows: every scene in order and then the controls screen, OK
 * skipping straight to it, and Continue opening zone select.
 */
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExtermV2.Tests;

[Collection("Game")]
public class NewGameTests(GameFixture game)
{
    [Fact]
    public void TheNewGameCutscenePlaysEverySceneInOrderAndEndsOnTheControlsScreen()
    {
        using TriggerRecorder triggers = new();
        game.Show(new CutScene(CUTSCENE.NEW_GAME));

        game.Run(82000);

        // Triggers 2 to 13 are taken as scene ids and repeats collapse, so the expected list also
        // says that 11 and 12 never fire.
        List<int> scenes = triggers.Ids.Where(id => id >= 2 && id <= 13).Distinct().ToList();
        Assert.Equal([2, 3, 4, 5, 6, 7, 8, 9, 10, 13], scenes);
        Assert.IsType<DemoControlScreen>(ScreenManager.currentScreen);
    }

    [Fact]
    public void OkSkipsTheNewGameCutsceneToTheControlsScreen()
    {
        game.Show(new CutScene(CUTSCENE.NEW_GAME));
        game.Run(3000);

        game.PressOk();

        Assert.IsType<DemoControlScreen>(ScreenManager.currentScreen);
    }

    [Fact]
    public void ContinueOnTheControlsScreenOpensZoneSelect()
    {
        game.Show(new DemoControlScreen());
        game.Run(1700);

        game.Click(960, 930);
        game.Run(32);

        Assert.IsType<ZoneSelectScreen>(ScreenManager.currentScreen);
    }
}
