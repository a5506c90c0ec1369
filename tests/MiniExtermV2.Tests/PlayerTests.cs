/*
 * Enters level 1 before every test, since xUnit builds a new instance for each one. The player is
 * then driven by held directions, OK presses and direct placement, and positions are read from the
 * drawn animations and the physical objects. The tests cover walking and wall stops, the push
 * block, carrying and throwing a pot, the swatter, the jar's key and the locked door, and a dialog
 * trigger.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.NPC;
using MiniExterm_v2.Components.Player;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Physics;

using static MiniExtermV2.Tests.Level;

namespace MiniExtermV2.Tests;

/// <summary>The player's jobs on level 1 (tools/make_levels.py has its map).</summary>
[Collection("Game")]
public class PlayerTests
{
    readonly GameFixture game;

    public PlayerTests(GameFixture game)
    {
        this.game = game;
        game.EnterLevel(1);
    }

    static IEnumerable<IGraphicsComponent> Drawn => GraphicsEngine.components.SelectMany(layer => layer);
    /// <summary>
    /// The player's feet position, read from its one drawn animation.
    /// </summary>
    static Vector3 Player => Drawn.OfType<PlayerAnimation2>().Single().Position;

    /// <summary>
    /// The drawn ant nearest a point in x and y; (192, 736) picks the ant at the lower left, which
    /// tests then move by setting its Position.
    /// </summary>
    static NpcAnimation AntNear(float x, float y) =>
        Drawn.OfType<NpcAnimation>().OrderBy(a => Vector2.Distance(new Vector2(a.Position.X, a.Position.Y), new Vector2(x, y))).First();

    [Fact]
    public void ThePlayerMovesInFourDirectionsAndWallsStopIt()
    {
        Vector3 start = Player;
        game.Hold(Right, 300);
        // 300 ms of holding moves the player 80 to 100 px.
        Assert.InRange(Player.X - start.X, 80, 100);
        game.Hold(Down, 300);
        Assert.InRange(Player.Y - start.Y, 80, 100);
        game.Hold(Left, 300);
        Assert.InRange(Player.X - start.X, -5, 5);

        // the room's top wall ends at y 0 and its left wall at x 96; the player's body is a 40 px circle 42 px above its feet
        game.Hold(Up, 1500);
        // With a 40 px body radius, the feet stop at 0 + 40 + 42 = 82 below the top wall, and at
        // 96 + 40 = 136 right of the left wall.
        Assert.InRange(Player.Y, 80, 84);
        game.Hold(Left, 1500);
        Assert.InRange(Player.X, 134, 138);
    }

    [Fact]
    public void WalkingIntoThePushBlockSlidesItOneStep()
    {
        Vector3 block = Thing(PXObjectType.PushableBlock).GetPosition();
        game.Hold(Down, 560);
        game.Hold(Right, 600);
        game.Run(700);

        // One push slides the block a single 64 px step to the right.
        Assert.Equal(block + new Vector3(64, 0, 0), Thing(PXObjectType.PushableBlock).GetPosition());
    }

    [Fact]
    public void ThePotIsPickedUpCarriedAndThrownAndItsBlastHurtsAnAnt()
    {
        int pots = Physical().Count(p => p.ObjType == PXObjectType.ThrowableBlock);
        game.Hold(Right, 1200);
        game.PressOk();
        game.Run(600);
        Assert.Equal(pots - 1, Physical().Count(p => p.ObjType == PXObjectType.ThrowableBlock));
        // The carried pot sits 0.5 px right of the player, compared to one decimal place.
        Assert.Equal(Player.X + 0.5f, Thing(PXObjectType.PickedUpBlock).GetPosition().X, 1);

        // the ant from the lower left waits where the pot comes down
        AntNear(192, 736).Position = new Vector3(830, 110, 0);
        game.PressOk();
        game.Run(300);
        // 300 ms after the throw, the pot is more than 100 px ahead of the player.
        Assert.True(Thing(PXObjectType.PickedUpBlock).GetPosition().X > Player.X + 100, "the pot flies");
        game.Run(1200);

        // By 1.5 s the pot has landed and gone, and its blast has killed the ant placed under it.
        Assert.Null(Thing(PXObjectType.PickedUpBlock));
        Assert.Equal(1, GraphicsEngine.inGameUI.NpcsKilled);
    }

    static void PutPlayer(float x, float y) => Drawn.OfType<PlayerAnimation2>().Single().Position = new Vector3(x, y, 0);

    [Fact]
    public void TheSwatterKillsAnAntAndTheHudCountsIt()
    {
        game.Press(MiniExterm_v2.Subsystems.Input.InputEngine.Action.DPAD_RIGHT);
        game.Hold(Right, 100);
        // Puts the lower-left ant 110 px to the player's right before the swing.
        AntNear(192, 736).Position = Player + new Vector3(110, 0, 0);

        game.PressOk();
        game.Run(1500);

        Assert.Equal(1, GraphicsEngine.inGameUI.NpcsKilled);
        Assert.True(GraphicsEngine.inGameUI.Score > 0, "the score goes up");
    }

    [Fact]
    public void TheJarGivesTheKeyThatOpensTheLockedDoor()
    {
        AntNear(192, 736).Position = new Vector3(1536, 544, 0);

        // at the door without the key
        PutPlayer(700, 544);
        game.Hold(Right, 800);
        game.PressOk();
        game.Run(500);
        // Without the key, OK at the door leaves it locked.
        Assert.NotNull(Thing(PXObjectType.DoorLocked));

        PutPlayer(576, 715);
        game.Hold(Right, 500);
        game.PressOk();
        game.Run(2500);
        Assert.Contains(MiniExterm_v2.Subsystems.GameController.GameItem.KEY, GraphicsEngine.inGameUI.Inventory);

        PutPlayer(700, 544);
        game.Hold(Right, 800);
        game.PressOk();
        game.Run(500);
        // With the key the door opens, and the key leaves the inventory.
        Assert.Null(Thing(PXObjectType.DoorLocked));
        Assert.Empty(GraphicsEngine.inGameUI.Inventory);
    }

    [Fact]
    public void WalkingIntoTheDialogTriggerShowsTheDialogThenItGoes()
    {
        // The dialog is the OVERLAY4 text starting with that line.
        static IEnumerable<MiniExterm_v2.Components.Graphics.GxText> Dialog() =>
            GraphicsEngine.components[(int)GRAPHICS_LAYER.OVERLAY4].OfType<MiniExterm_v2.Components.Graphics.GxText>().Where(t => t.Text.StartsWith("So the exterminator"));

        PutPlayer(400, 544);
        game.Hold(Right, 300);
        game.Run(2000);
        Assert.Single(Dialog());

        game.Run(4000);
        Assert.Empty(Dialog());
    }
}
