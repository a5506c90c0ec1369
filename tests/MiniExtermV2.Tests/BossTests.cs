using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.NPC;
using MiniExterm_v2.Components.Player;
using MiniExterm_v2.Entities;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Utilities;

namespace MiniExtermV2.Tests;

/// <summary>The Living Room's boss level (level 3; map in tools/make_levels.py): the General stands at cell (6,3), right of a locked door.</summary>
[Collection("Game")]
public class BossTests
{
    readonly GameFixture game;

    public BossTests(GameFixture game)
    {
        this.game = game;
        PlayerProgressState.Reset();
    }

    static ZoneInfo LivingRoom => PlayerProgressState.Zones[0];
    static LevelInfo BossLevel => LivingRoom.Levels[2];
    static IEnumerable<IGraphicsComponent> Drawn => GraphicsEngine.components.SelectMany(layer => layer);
    static Entity Boss => ScreenManager.currentScreen.entities.SingleOrDefault(e => e.GetComponent<NpcStateBossGeneral>() != null);
    static Vector3 BossAt => Boss.GetComponent<PositionInformationComponent>().Position;
    static PlayerAnimation2 Player => Drawn.OfType<PlayerAnimation2>().Single();

    // the boss level after its countdown, the player in the General's room
    void Fight()
    {
        game.Show(new LevelScreen(LivingRoom, BossLevel));
        game.Run(6500);
        Player.Position = new Vector3(1536, 160, 0);
    }

    // the blast of a pot that comes down on the General
    void PotOnTheBoss()
    {
        GameController.AddMessage(new MsgPotExplode { Position = BossAt + new Vector3(0, -40, 0) });
        game.Run(1200);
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
    public void TheBossChasesShootsFireballRingsAndPotsHurtIt()
    {
        Fight();
        float before = Vector3.Distance(BossAt, Player.Position);
        game.Run(2000);
        Assert.True(Vector3.Distance(BossAt, Player.Position) < before - 100, "the General chases");

        // out of its reach, behind the wall, until its chase time is up and it turns turret
        Player.Position = new Vector3(192, 160, 0);
        HashSet<Entity> fireballs = new();
        for (int elapsed = 0; elapsed < 12000; elapsed += 100)
        {
            game.Run(100);
            fireballs.UnionWith(ScreenManager.currentScreen.entities.Where(e => e.GetComponent<MiniExterm_v2.Components.AI.AiFireBall>() != null));
        }
        Assert.True(fireballs.Count >= 16, "a ring of fireballs");

        NpcHealth health = Boss.GetComponent<NpcHealth>();
        Assert.Equal(32, health.Health);
        PotOnTheBoss();
        Assert.Equal(28, health.Health);
    }

    [Fact]
    public void TheBossDiesThroughItsSequence_TheCompleteCutscene_TheDemoEnd_ThenSuccessAndTheScoreIsSaved()
    {
        Fight();
        for (int blast = 0; blast < 8; blast++)
            PotOnTheBoss();
        Assert.True(AIEngine.Paused, "the death sequence");

        using TriggerRecorder scenes = new();
        game.Run(8500);
        Assert.IsType<BossDeathCutScene>(ScreenManager.currentScreen);

        game.Run(67000);
        Assert.Equal([2, 3, 4, 13], scenes.Ids.Where(id => id >= 2 && id <= 13).Distinct());
        Assert.IsType<DemoEndScreen>(ScreenManager.currentScreen);
        // the logo's drop sound waits for trigger 1, which nothing in the cutscene sends
        Assert.Contains(1, scenes.Ids);

        game.Run(4500);
        game.Click(960, 930);
        game.Run(100);
        Assert.IsType<ResultsScreen>(ScreenManager.currentScreen);
        Assert.True(GameSaveUtilities.LoadProfile(PlayerProgressState.profileNumber).LivingRoom.Levels[2].TopScore > 0, "the boss level's score is saved");
    }
}
