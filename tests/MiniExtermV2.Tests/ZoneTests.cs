/*
 * Drives the zone select and level select screens from a fresh progress state, clicking at fixed
 * points. The Living Room box opens its levels and the locked Bedroom does not. The open door
 * leads to level loading, and Back steps from levels to zones to the main menu. Before each test
 * the constructor resets progress and parks the cursor below the zone boxes.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExtermV2.Tests;

[Collection("Game")]
public class ZoneTests
{
    readonly GameFixture game;

    // where the zone boxes, the doors and the Back button take a click
    static readonly Vector2 LivingRoom = new(480, 350), Bedroom = new(960, 350);
    static readonly Vector2[] Doors = [new(480, 650), new(960, 650), new(1440, 650)];
    static readonly Vector2 Back = new(400, 975);

    public ZoneTests(GameFixture game)
    {
        this.game = game;
        PlayerProgressState.Reset();
        // Away from the zone boxes, so no zone starts hovered.
        InputEngine.CursorPosition = new Vector2(960, 1000);
    }

    static IEnumerable<IGraphicsComponent> Layer(GRAPHICS_LAYER layer) => GraphicsEngine.components[(int)layer];

    void ShowZones()
    {
        game.Show(new ZoneSelectScreen(null));
        game.Run(1500);
    }

    [Fact]
    public void ZoneSelectShowsTheLivingRoomOpenAndFiveLockedZones_HoverShowsItsInfo()
    {
        ShowZones();

        // Six fully opaque zone images on BACK1.
        Assert.Equal(6, Layer(GRAPHICS_LAYER.BACK1).OfType<GxStaticImage>().Count(c => c.Alpha == 1));
        GxText title = Layer(GRAPHICS_LAYER.FRONT1).OfType<GxText>().Single(t => t.Text == "Living Room");
        // The zone's title stays hidden until the cursor rests on its box, then reaches full alpha
        // within 1.1 s.
        Assert.Equal(0, title.Alpha);

        InputEngine.CursorPosition = LivingRoom;
        game.Run(1100);
        Assert.Equal(1, title.Alpha);
    }

    [Fact]
    public void TheLivingRoomOpensItsLevelSelectThroughWhite_ALockedZoneDoesNothing()
    {
        ShowZones();

        // The Bedroom is locked, so after 2.1 s the screen is still zone select.
        game.Click(Bedroom.X, Bedroom.Y);
        game.Run(2100);
        Assert.IsType<ZoneSelectScreen>(ScreenManager.currentScreen);

        game.Click(LivingRoom.X, LivingRoom.Y);
        game.Run(1900);
        // A fully opaque 1920 by 1080 overlay, the white fade, covers the screen before level
        // select takes over 200 ms later.
        Assert.Contains(Layer(GRAPHICS_LAYER.OVERLAY4), c => c.Alpha == 1 && c.Size == new Vector2(1920, 1080));
        game.Run(200);
        Assert.IsType<LevelSelectScreen>(ScreenManager.currentScreen);
    }

    [Fact]
    public void LevelSelectShowsADoorPerLevel_TheOpenOneLeadsToTheLevelLoadScreen()
    {
        game.Show(new LevelSelectScreen(PlayerProgressState.Zones[0], null));
        game.Run(2000);

        // The open level's door is the one animation at y 850; the two locked doors are 400 px
        // tall still images.
        Assert.Single(Layer(GRAPHICS_LAYER.FRONT1).OfType<AnAnimation2>(), door => door.Position.Y == 850);
        Assert.Equal(2, Layer(GRAPHICS_LAYER.FRONT1).OfType<GxStaticImage>().Count(door => door.Position.Y == 850 && door.Size.Y == 400));

        game.Click(Doors[1].X, Doors[1].Y);
        game.Run(1600);
        Assert.IsType<LevelSelectScreen>(ScreenManager.currentScreen);

        game.Click(Doors[0].X, Doors[0].Y);
        game.Run(600);
        // The chosen door rises above y 850 before the level load screen comes.
        Assert.True(Layer(GRAPHICS_LAYER.FRONT1).OfType<AnAnimation2>().Single().Position.Y < 850, "the doors rise");
        game.Run(1000);
        Assert.IsType<LevelLoadScreen>(ScreenManager.currentScreen);
    }

    [Fact]
    public void BackGoesFromLevelSelectToZoneSelectAndFromThereToTheMainMenu()
    {
        game.Show(new LevelSelectScreen(PlayerProgressState.Zones[0], null));
        game.Run(2000);

        game.Click(Back.X, Back.Y);
        game.Run(2100);
        Assert.IsType<ZoneSelectScreen>(ScreenManager.currentScreen);

        // Two seconds for zone select to come in before Back is clicked.
        game.Run(2000);
        game.Click(Back.X, Back.Y);
        game.Run(1600);
        Assert.IsType<MainMenuScreen>(ScreenManager.currentScreen);
    }
}
