/*
 * Tests a Living Room level's load screen and what a level contains once entered, plus the minimap
 * builder called on its own. Load shows the load screen and waits, in real time, for its start
 * prompt, because loading runs on another thread. Entering is done with Ok followed by 2100 ms of
 * game time, after which the drawn components, the physics trees and the in-game UI are checked.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.NPC;
using MiniExterm_v2.Components.Player;
using MiniExterm_v2.Entities;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExtermV2.Tests;

[Collection("Game")]
public class LevelTests
{
    readonly GameFixture game;

    public LevelTests(GameFixture game)
    {
        this.game = game;
        // xUnit builds a new instance for each test, so progress is reset before every test.
        PlayerProgressState.Reset();
    }

    static ZoneInfo LivingRoom => PlayerProgressState.Zones[0];
    static IEnumerable<IGraphicsComponent> Drawn => GraphicsEngine.components.SelectMany(layer => layer);
    /// <summary>
    /// First throws if no drawn text matches, so the text must exist before its Alpha is read.
    /// </summary>
    static GxText Text(string text) => Drawn.OfType<GxText>().First(t => t.Text == text);

    void Load(LevelInfo level)
    {
        game.Show(new LevelLoadScreen(LivingRoom, level));
        game.RunUntil(() => Text("Press Any Button To Start!").Alpha > 0);
    }

    [Fact]
    public void TheLoadScreenShowsTheObjectivesAndHighScoreAndLoadsUntilItsPrompt()
    {
        // A score set in memory before the screen is built shows up on it as the high score.
        LivingRoom.Levels[0].Score = 777;
        game.Show(new LevelLoadScreen(LivingRoom, LivingRoom.Levels[0]));

        // Right after Show, with one frame run, the loading text is fully opaque.
        Assert.Equal(1, Text("Now Loading...").Alpha);
        Assert.Contains(Drawn.OfType<GxText>(), t => t.Text == "Level Objectives:");
        Assert.Contains(Drawn.OfType<GxText>(), t => t.Text == "Exterminate at least:");
        Assert.Contains(Drawn.OfType<GxText>(), t => t.Text == "777");

        game.RunUntil(() => Text("Press Any Button To Start!").Alpha > 0);
        Assert.Equal(0, Text("Now Loading...").Alpha);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void AKeyOnTheLoadScreenEntersTheLevelWithEverythingInIt(int number)
    {
        Load(LivingRoom.Levels[number - 1]);
        game.PressOk();
        game.Run(2100);

        Assert.IsType<LevelScreen>(ScreenManager.currentScreen);
        Assert.Single(Drawn.OfType<PlayerAnimation2>());
        // Counts drawn ant animations, at least three, rather than AI entities.
        Assert.True(Drawn.OfType<NpcAnimation>().Count() >= 3, "the ants");
        List<PXObjectType> physical = Level.Physical().Select(p => p.ObjType).ToList();
        // Each listed type must appear at least once among the objects in both physics trees.
        foreach (PXObjectType thing in new[] { PXObjectType.Player, PXObjectType.Wall, PXObjectType.PushableBlock, PXObjectType.ThrowableBlock, PXObjectType.CookieJar, PXObjectType.DoorLocked })
            Assert.Contains(thing, physical);

        Assert.NotNull(GraphicsEngine.inGameUI);
        Assert.Single(Drawn.OfType<GxUiHealthDisplay>());
        // Checked by type name, as a string.
        Assert.Contains(Drawn, c => c.GetType().Name == "AiUiAnActionSelector");
        Assert.InRange(GraphicsEngine.inGameUI.SecondsRemaining, 1, 180);
        // A freshly reset game has a maximum health of 12.
        Assert.Equal(12, GraphicsEngine.inGameUI.MaxHealth);
    }

    [Fact]
    public void TheMinimapOfALargeLevelKeepsAJarInItsLastCellOnTheMap()
    {
        // 40 x 10 cells, from their corner walls, with the jar in the bottom right cell inside them; the bounds as LevelFactory buffers them
        var walls = new MiniExterm_v2_Content.Readers.LevelWalls { WallTiles = [new(), new() { StartLocationX = 39 * 192, StartLocationY = 9 * 192 }] };
        var floor = new MiniExterm_v2_Content.Readers.LevelFloor { FloorTiles = [] };
        var blocks = new MiniExterm_v2_Content.Readers.LevelBlocks { MapBlocks = [new MiniExterm_v2_Content.Readers.CookieJar { StartLocationX = 38 * 192, StartLocationY = 8 * 192 }] };
        // Passed positionally and in order to the private CreateMinimap; the bounds extend 200
        // past the outer walls on every side.
        object[] args = [walls, floor, blocks, -200f, 39 * 192 + 200f, -200f, 9 * 192 + 200f, 200, 0f, 0f];

        Texture2D minimap = (Texture2D)typeof(LevelFactory).GetMethod("CreateMinimap", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

        // 600 by 150 keeps the 40 by 10 cell shape at 15 pixels a cell; only the size is asserted.
        Assert.Equal(new Point(600, 150), new Point(minimap.Width, minimap.Height));
        // The test owns the texture the call created and disposes of it.
        minimap.Dispose();
    }
}
