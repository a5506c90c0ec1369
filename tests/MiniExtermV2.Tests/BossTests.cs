using System.Reflection;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.NPC;
using MiniExterm_v2.Components.Player;
using MiniExterm_v2.Entities;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Utilities;
using NpcAction = MiniExterm_v2.Components.NPC.Action;

using static MiniExtermV2.Tests.Level;

namespace MiniExtermV2.Tests;

/// <summary>The Living Room's boss level (level 3; map in tools/make_levels.py): the General stands at cell (6,3), right of the locked door at (4,3);
/// the player's room on the left holds the jar with the key at (3,4), a normal ant and the pots, in rows 1 and 5 to 8.</summary>
[Collection("Game")]
public class BossTests
{
    readonly GameFixture game;

    public BossTests(GameFixture game)
    {
        this.game = game;
        // xUnit builds a new instance for each test, so every test starts from a new game's
        // progress while the game itself stays shared.
        PlayerProgressState.Reset();
    }

    static ZoneInfo LivingRoom => PlayerProgressState.Zones[0];
    static LevelInfo BossLevel => LivingRoom.Levels[2];
    static IEnumerable<IGraphicsComponent> Drawn => GraphicsEngine.components.SelectMany(layer => layer);
    /// <summary>
    /// Null when no entity of the current screen has the General's state, as before the level is
    /// shown; BossAt then throws.
    /// </summary>
    static Entity Boss => ScreenManager.currentScreen.entities.SingleOrDefault(e => e.GetComponent<NpcStateBossGeneral>() != null);
    static Vector3 BossAt => Boss.GetComponent<PositionInformationComponent>().Position;
    static PlayerAnimation2 Player => Drawn.OfType<PlayerAnimation2>().Single();

    // the boss level after its countdown; its ants' wandering drawn the same each run, as the fight below is a script, not dodged by eye
    void Fight()
    {
        game.Show(new LevelScreen(LivingRoom, BossLevel));
        foreach (NpcAiChaseBase ai in ScreenManager.currentScreen.entities.Select(e => e.GetComponent<NpcAiChaseBase>()).Where(ai => ai != null))
            typeof(NpcAiChaseBase).GetField("random", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ai, new Random(7));
        // 6500 ms is as long as the countdown keeps the AI paused in the first test below.
        game.Run(6500);
    }

    // the key from the jar at (3,4), walked up to from (2,4); then the door at (4,3), walked up to from (3,3)
    void OpenTheDoor()
    {
        Player.Position = Spot(2, 4);
        game.Hold(Right, 500);
        game.PressOk();
        game.Run(2500);
        Player.Position = Spot(3, 3);
        game.Hold(Right, 500);
        game.PressOk();
        game.Run(500);
        // The locked door has left the physics trees once it opens.
        Assert.Null(Thing(PXObjectType.DoorLocked));
    }

    // the normal ant of the player's room, swatted as it comes up to the player (as PlayerTests swats it), the hand taken up again
    void SwatTheAnt()
    {
        Player.Position = Spot(1, 3);
        game.Press(InputEngine.Action.DPAD_RIGHT);
        game.Hold(Right, 100);
        ScreenManager.currentScreen.entities.Single(e => e.GetComponent<NpcAiNormalAnt>() != null)
            .GetComponent<PositionInformationComponent>().Position = Player.Position + new Vector3(110, 0, 0);
        game.PressOk();
        game.Run(1500);
        game.Press(InputEngine.Action.DPAD_LEFT);
        Assert.Equal(1, GraphicsEngine.inGameUI.NpcsKilled);
    }

    // one of the level's pots, picked up from the cell beside it, then thrown from a cell of the player's room at a target (its centre)
    // once it stands in line within reach; back beside the pots, out of the General's fire, while it fires or is about to
    void ThrowPot((int c, int r) from, Vector2 towards, (int c, int r) thrownFrom, Func<Vector3> target)
    {
        Player.Position = Spot(from.c, from.r);
        game.Hold(towards, 500);
        game.PressOk();
        game.Run(600);
        Assert.NotNull(Thing(PXObjectType.PickedUpBlock));

        // At most 10 s in 100 ms steps; if the target never lines up, the pot is thrown anyway
        // after the loop.
        for (int waited = 0; waited < 10000; waited += 100)
        {
            bool firing = Boss.GetComponent<NpcStateBossGeneral>().state is NpcAction.SPECIAL or NpcAction.DAMAGED;
            Player.Position = firing ? Spot(from.c, from.r) : Spot(thrownFrom.c, thrownFrom.r);
            Vector3 delta = target() - Player.Position + new Vector3(0, 42, 0);
            // The axis of the larger offset is walked, so the player faces the target. E.g. delta
            // (300, 40): Right is held, 40 is under 60 and the length, about 303, is under 420, so
            // the loop stops.
            game.Hold(Math.Abs(delta.X) > Math.Abs(delta.Y) ? new Vector2(Math.Sign(delta.X), 0) : new Vector2(0, Math.Sign(delta.Y)), 100);
            if (!firing && Math.Min(Math.Abs(delta.X), Math.Abs(delta.Y)) < 60 && delta.Length() < 420)
                break;
        }
        game.PressOk();
        game.Run(700);
    }

    [Fact]
    public void TheBossLevelGoesFromItsLoadScreenThroughTheBossCutsceneAndTheCountdownToTheFight()
    {
        game.Show(new LevelLoadScreen(LivingRoom, BossLevel));
        game.RunUntil(() => Drawn.OfType<GxText>().Any(t => t.Text == "Press Any Button To Start!" && t.Alpha > 0));
        game.PressOk();
        game.Run(2100);
        Assert.IsType<CutScene>(ScreenManager.currentScreen);

        game.Run(6100);
        Assert.IsType<LevelScreen>(ScreenManager.currentScreen);
        Assert.True(AIEngine.Paused, "the countdown");
        Vector3 waiting = BossAt;

        game.Run(6500);
        Assert.False(AIEngine.Paused);
        game.Run(1000);
        Assert.NotEqual(waiting, BossAt);
    }

    [Fact]
    public void TheBossChasesAndShootsFireballRings()
    {
        Fight();
        // Spot(8, 1) = (1536, 160), on the General's side of the wall.
        Player.Position = new Vector3(1536, 160, 0);
        float before = Vector3.Distance(BossAt, Player.Position);
        game.Run(2000);
        Assert.True(Vector3.Distance(BossAt, Player.Position) < before - 100, "the General chases");

        // out of its reach, behind the wall, until its chase time is up and it turns turret
        Player.Position = new Vector3(192, 160, 0);
        // Spot(1, 1) = (192, 160). Fireballs are gathered every 100 ms, as each may be gone by the
        // end; the set counts each entity once.
        HashSet<Entity> fireballs = new();
        for (int elapsed = 0; elapsed < 12000; elapsed += 100)
        {
            game.Run(100);
            fireballs.UnionWith(ScreenManager.currentScreen.entities.Where(e => e.GetComponent<MiniExterm_v2.Components.AI.AiFireBall>() != null));
        }
        Assert.True(fireballs.Count >= 16, "a ring of fireballs");
    }

    [Fact]
    public void TheBossDiesThroughItsSequence_TheCompleteCutscene_TheDemoEnd_ThenSuccessAndTheScoreIsSaved()
    {
        Fight();
        SwatTheAnt();
        OpenTheDoor();
        // the pots of the player's room, each taken from the cell beside it
        Queue<((int c, int r) from, Vector2 towards)> pots = new([((1, 1), Right), ((2, 1), Right), ((2, 4), Down), ((2, 5), Left), ((2, 5), Right),
                                                 ((2, 5), Down), ((2, 6), Right), ((2, 6), Down), ((2, 7), Left), ((2, 7), Right), ((2, 7), Down), ((2, 8), Left), ((2, 8), Right)]);

        // first the armoured ant, which comes through the door and stops chasing once hurt, then the General
        Entity ant = ScreenManager.currentScreen.entities.Single(e => e.GetComponent<NpcAiArmouredAnt>() != null);
        PositionInformationComponent antAt = ant.GetComponent<PositionInformationComponent>();
        // Both loops draw on one queue of 13 pots: those left after the ant go to the General. If
        // it runs out first, the death-sequence check fails.
        while (ant.GetComponent<NpcHealth>().Health > 4 && pots.TryDequeue(out var pot))
            ThrowPot(pot.from, pot.towards, (2, 3), () => antAt.Position - new Vector3(0, 50, 0));
        while (!AIEngine.Paused && pots.TryDequeue(out var pot))
            ThrowPot(pot.from, pot.towards, (3, 3), () => BossAt - new Vector3(0, 100, 0));
        Assert.True(AIEngine.Paused, "the death sequence");

        using TriggerRecorder scenes = new();
        game.Run(8500);
        Assert.IsType<BossDeathCutScene>(ScreenManager.currentScreen);

        game.Run(67000);
        // Distinct keeps each id's first appearance, so this checks their order too.
        Assert.Equal([2, 3, 4, 13], scenes.Ids.Where(id => id >= 2 && id <= 13).Distinct());
        Assert.IsType<DemoEndScreen>(ScreenManager.currentScreen);
        // the logo's drop sound waits for trigger 1, which nothing in the cutscene sends
        Assert.Contains(1, scenes.Ids);

        game.Run(4500);
        // The results screen's Continue, on the 1920x1080 virtual screen.
        game.Click(960, 930);
        game.Run(100);
        Assert.IsType<ResultsScreen>(ScreenManager.currentScreen);
        // Read back from the save, not from PlayerProgressState.
        Assert.True(GameSaveUtilities.LoadProfile(PlayerProgressState.profileNumber).LivingRoom.Levels[2].TopScore > 0, "the boss level's score is saved");
    }
}
