/*
 * Drives the profile select screen against the real save files in the user's Personal folder. The
 * constructor deletes slots 1 to 3, so each test starts with no saves. Save writes a profile
 * through the game's own progress state and save code. Clicks at fixed points pick the slots and
 * the Back, Cancel and Delete buttons.
 */
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Utilities;

namespace MiniExtermV2.Tests;

[Collection("Game")]
public class ProfileTests
{
    readonly GameFixture game;

    // the three slots, where a click lands on them, and the buttons below
    static readonly float[] SlotX = [480, 960, 1440];
    const float SlotY = 450, ButtonY = 975, BackX = 400, CancelX = 960, DeleteX = 1520;

    /// <summary>
    /// The path of each slot's file; SpecialFolderOption.Create makes the Personal folder if it is
    /// missing.
    /// </summary>
    static string SaveFile(int slot) => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), "ValnoLix", "Selrelia G", "Saves", $"gamesave{slot}.sav");

    public ProfileTests(GameFixture game)
    {
        this.game = game;
        foreach (int slot in new[] { 1, 2, 3 })
            GameSaveUtilities.DeleteProfile(slot);
    }

    // a save the game writes itself: the Living Room's first level scored, the second one open
    static void Save(int slot, int score)
    {
        // Reset before writing so that only the fields set here differ from a fresh state, and
        // reset after so that nothing written leaks into the test's own state.
        PlayerProgressState.Reset();
        PlayerProgressState.profileNumber = slot;
        PlayerProgressState.Zones[0].Levels[0].Score = score;
        PlayerProgressState.Zones[0].Levels[1].Status = LevelStatus.UNLOCKED;
        GameSaveUtilities.SaveProfile();
        PlayerProgressState.Reset();
    }

    static List<string> Texts() => GraphicsEngine.components[(int)GRAPHICS_LAYER.FRONT3].OfType<GxText>().Select(t => t.Text).ToList();

    void ShowProfiles()
    {
        game.Show(new ProfileSelectScreen());
        // every slot has read its file
        game.RunUntil(() => GraphicsEngine.components[(int)GRAPHICS_LAYER.FRONT3].OfType<GxText>().Select(t => t.Position.X).Distinct().Count() == 3);
        game.Run(3500);
    }

    [Fact]
    public void EachSlotShowsNewGameOrItsSavedSummary()
    {
        Save(2, 1234);
        ShowProfiles();

        List<string> texts = Texts();
        // Slots 1 and 3 have no file, while slot 2 shows its zone and its score.
        Assert.Equal(2, texts.Count(t => t == "New Game"));
        Assert.Contains("Living Room", texts);
        Assert.Contains("2", texts);
        Assert.Contains("1234", texts);
        Assert.Contains(GraphicsEngine.components[(int)GRAPHICS_LAYER.FRONT3], c => c is GxStaticImage && c.Alpha > 0.9f);
    }

    [Fact]
    public void NewGameOnAnEmptySlotWritesItsFileWithAFreshStateAndStartsTheNewGameCutscene()
    {
        // A MaxHealth of 40 in memory does not reach the new file, which holds the fresh value 12.
        PlayerProgressState.MaxHealth = 40;
        ShowProfiles();

        game.Click(SlotX[0], SlotY);
        // The click itself writes the file, before any more frames run.
        Assert.True(File.Exists(SaveFile(1)));
        Assert.Equal(12, GameSaveUtilities.LoadProfile(1).MaxHealth);

        game.Run(1600);
        Assert.IsType<CutScene>(ScreenManager.currentScreen);
    }

    [Fact]
    public void AFilledSlotLoadsItsProgressAndOpensZoneSelect()
    {
        Save(2, 4321);
        ShowProfiles();

        game.Click(SlotX[1], SlotY);
        game.Run(1100);

        Assert.IsType<ZoneSelectScreen>(ScreenManager.currentScreen);
        Assert.Equal(2, PlayerProgressState.profileNumber);
        Assert.Equal(4321, PlayerProgressState.Zones[0].Levels[0].Score);
        Assert.Equal(LevelStatus.UNLOCKED, PlayerProgressState.Zones[0].Levels[1].Status);
    }

    [Fact]
    public void DeleteThenAFilledSlotRemovesItsFileAndShowsNewGame()
    {
        Save(3, 99);
        ShowProfiles();

        game.Click(DeleteX, ButtonY);
        // Delete switches to the alternate cursor mode; picking a slot in that mode deletes it and
        // ends the mode.
        Assert.True(InputEngine.AlternateCursorInput);
        game.Click(SlotX[2], SlotY);
        game.Run(600);

        Assert.False(File.Exists(SaveFile(3)));
        Assert.False(InputEngine.AlternateCursorInput);
        Assert.Equal(3, Texts().Count(t => t == "New Game"));
    }

    [Fact]
    public void DeleteThenBackKeyOrCancelLeavesTheFiles()
    {
        Save(3, 99);
        ShowProfiles();

        game.Click(DeleteX, ButtonY);
        // MENU_CANCEL ends delete mode, and so does the Cancel button, clicked once the screen has
        // run 1.6 s.
        game.Press(InputEngine.Action.MENU_CANCEL);
        Assert.False(InputEngine.AlternateCursorInput);

        game.Click(DeleteX, ButtonY);
        game.Run(1600);
        game.Click(CancelX, ButtonY);
        Assert.False(InputEngine.AlternateCursorInput);

        // Out of delete mode, a click on slot 3 leaves its file in place.
        game.Click(SlotX[2], SlotY);
        Assert.True(File.Exists(SaveFile(3)));
    }

    [Fact]
    public void BackReturnsToTheMainMenu()
    {
        ShowProfiles();

        game.Click(BackX, ButtonY);
        game.Run(1600);

        Assert.IsType<MainMenuScreen>(ScreenManager.currentScreen);
    }
}
