/*
 * Enters level 1 through the shared fixture and finds each ant by the exact type of its NpcState.
 * The game then advances in frames while the player or an ant is moved straight into place,
 * setting up wandering, detection and chasing, fireballs, contact damage and death, and kills with
 * their score. EventRecorder joins the EVENTS message group for the span of a using block, so a
 * test can count the hits, deaths and explosions sent meanwhile. The static helpers query the
 * current screen's entities and the graphics layers on every call, so each read sees the state
 * after the latest Run.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.NPC;
using MiniExterm_v2.Components.Player;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Graphics.UI;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.Screen;
using NpcAction = MiniExterm_v2.Components.NPC.Action;

using static MiniExtermV2.Tests.Level;

namespace MiniExtermV2.Tests;

/// <summary>Records the EVENTS messages the game sends while it is registered.</summary>
public sealed class EventRecorder : IComponent, IDisposable
{
    public List<IMessage> Messages { get; } = new();

    /// <summary>
    /// Registering in the constructor means a using block covers every message from creation to
    /// Dispose.
    /// </summary>
    public EventRecorder() { Register(); }

    public override void Register()
    {
        base.Register();
        GameController.RegisterComponent(this, MESSAGE_GROUP.EVENTS);
    }

    public override void UnRegister()
    {
        base.UnRegister();
        // Leaving the controller on Dispose stops this recorder from collecting once its test
        // ends.
        GameController.UnRegister(this);
    }

    public override void ProcessMessage(IMessage message) => Messages.Add(message);

    /// <summary>
    /// A lazy query over Messages, so each read counts every fireball blast received so far.
    /// </summary>
    public IEnumerable<MsgExplosion> Fireballs => Messages.OfType<MsgExplosion>().Where(m => m.Explosion == MsgExplosion.ExplosionType.FIREBALL);

    public void Dispose() => UnRegister();
}

/// <summary>The ants of level 1 (map in tools/make_levels.py): a normal ant at cell (1,4) in the player's room;
/// an armoured ant at (6,1) and a fire ant at (7,4) in the room behind the locked door.</summary>
[Collection("Game")]
public class NpcTests
{
    readonly GameFixture game;

    public NpcTests(GameFixture game) { this.game = game; }

    static IEnumerable<IGraphicsComponent> Drawn => GraphicsEngine.components.SelectMany(layer => layer);
    static PlayerAnimation2 Player => Drawn.OfType<PlayerAnimation2>().Single();
    static Entity PlayerEntity => ScreenManager.currentScreen.entities.Single(e => e.GetComponent<PlayerHealth>() != null);
    static InGameUI Hud => GraphicsEngine.inGameUI;

    /// <summary>
    /// Compares the exact runtime type, so Ant&lt;NpcState&gt;() finds only the plain ant and not a
    /// subclass; Single fails the test if none or more than one matches.
    /// </summary>
    static Entity Ant<TState>() where TState : NpcState =>
        ScreenManager.currentScreen.entities.Single(e => e.GetComponent<NpcState>()?.GetType() == typeof(TState));

    static NpcState State(Entity ant) => ant.GetComponent<NpcState>();
    static PositionInformationComponent Pos(Entity ant) => ant.GetComponent<PositionInformationComponent>();
    /// <summary>
    /// The body's centre, 42 px above the feet position the animation holds.
    /// </summary>
    static Vector3 PlayerCentre => Player.Position + new Vector3(0, -42, 0);

    void RunUntil(Func<bool> done, int maxMilliseconds)
    {
        // Steps 16 ms frames until done or the budget runs out; with 1000 ms that is at most 63
        // frames (1008 ms), and the final assert fails the test on a timeout.
        for (int elapsed = 0; !done() && elapsed < maxMilliseconds; elapsed += 16)
            game.Run(16);
        Assert.True(done(), "timed out");
    }

    [Fact]
    public void ANormalAntWandersAboutItsRoom()
    {
        game.EnterLevel(1);
        Entity ant = Ant<NpcState>();
        Vector3 last = Pos(ant).Position;
        HashSet<NpcAction> states = new();
        HashSet<Direction> directions = new();
        float walked = 0;

        for (int t = 0; t < 12000; t += 100)
        {
            game.Run(100);
            states.Add(State(ant).state);
            directions.Add(State(ant).direction);
            Vector3 at = Pos(ant).Position;
            walked += Vector3.Distance(at, last);   // along its way: a wander may turn back to where it began
            last = at;
            Assert.InRange(at.X, 96, 864);   // the left room: cells 1-4
            Assert.InRange(at.Y, 100, 780);
        }

        Assert.Contains(NpcAction.MOVING, states);
        Assert.Contains(NpcAction.IDLE, states);
        Assert.True(directions.Count > 1, "it turns");
        Assert.True(walked > 96, $"it walked only {walked} px");
        Assert.Contains(Drawn.OfType<NpcAnimation>(), a => a.Position == Pos(ant).Position);
    }

    [Fact]
    public void AnArmouredAntThatSeesThePlayerShowsABubbleAndChasesItAroundTheWall()
    {
        game.EnterLevel(1);
        Entity ant = Ant<NpcStateArmouredAnt>();
        Player.Position = Spot(8, 2);   // across the wall of cells (7,1)-(7,2) from the ant's corridor

        RunUntil(() => State(ant).state == NpcAction.DETECTING, 1000);
        // Two more frames after detection, so a bubble added on each frame would show up as more
        // than one.
        game.Run(32);
        Assert.Single(Drawn.OfType<GxStaticImage>(), i => i.Layer == GRAPHICS_LAYER.FRONT3 && i.Position == Pos(ant).Position && i.Alpha > 0);   // one bubble, not one a frame

        List<Vector3> path = new();
        bool chased = false;
        // Ends once the ant is within 120 px of the player, or after 9 s of frames.
        for (int t = 0; t < 9000 && Vector3.Distance(Pos(ant).Position, Player.Position) > 120; t += 16)
        {
            game.Run(16);
            path.Add(Pos(ant).Position);
            chased |= State(ant).state == NpcAction.CHASING;
        }

        Assert.True(chased);
        Assert.True(Vector3.Distance(Pos(ant).Position, Player.Position) <= 120, $"the ant stopped at {Pos(ant).Position}");
        // down its corridor to row 3 (y > 384) before it passes column 7 (x > 1248)
        Assert.True(path.TakeWhile(p => p.X < 1248).Max(p => p.Y) > 384, "it went round the wall");
    }

    [Fact]
    public void AFireAntShootsFireballsThatExplode_ABlastNearThePlayerHurtsIt()
    {
        game.EnterLevel(1);
        using EventRecorder events = new();
        Entity ant = Ant<NpcStateFireAnt>();

        // the first shot, while the player is far away in the other room
        RunUntil(() => State(ant).state == NpcAction.SPECIAL, 5000);
        // Milliseconds since the first fireball appeared, used to time the second shot.
        int sinceShot = 0;
        // Null while no fireball exists; SingleOrDefault fails the test if two are alive at once.
        Func<Entity> fireball = () => ScreenManager.currentScreen.entities.SingleOrDefault(e => e.GetComponent<AiFireBall>() != null);
        // The fireball entity appears within 100 ms of the SPECIAL state.
        RunUntil(() => fireball() != null, 100);
        for (; fireball() != null && sinceShot < 2500; sinceShot += 16)
            game.Run(16);
        Assert.Null(fireball());
        Assert.Single(events.Fireballs);   // on a wall, a block or the other ant (at once if the ant faces a wall)
        // 12 is full health, so the first blast in the far room did not reach the player.
        Assert.Equal(12, Hud.Health);

        // just before the next shot (every 4.5 s): the ant faces up the corridor at the player
        game.Run(4300 - sinceShot);
        // The run above reaches 4300 ms after the first shot appeared: if it lived 400 ms, that is
        // 3900 ms more. The ant, its facing and the player are then set again before each of two
        // frames, so this pose stands as the next shot comes due.
        for (int i = 0; i < 2; i++)
        {
            Pos(ant).Position = Spot(8, 4);
            State(ant).direction = Direction.UP;
            Player.Position = Spot(8, 2);
            game.Run(16);
        }
        RunUntil(() => Hud.Health < 12, 1500);

        // One blast takes 4 health, 12 to 8.
        Assert.Equal(8, Hud.Health);
        Assert.Equal(2, events.Fireballs.Count());
        Assert.True(Vector3.Distance(events.Fireballs.Last().Position, PlayerCentre) <= 96);   // it flew up the corridor
        // More than 200 px apart, so the damage came from the blast and not from touching the ant.
        Assert.True(Vector3.Distance(Pos(ant).Position, Player.Position) > 200, "not a touch");
        Assert.Contains(events.Messages, m => m.Type == MESSAGE_TYPE.PLAYER_HIT);
    }

    [Fact]
    public void TouchingAnAntHurtsThePlayerWithAShortInvincibility_AtZeroThePlayerDies()
    {
        game.EnterLevel(1);
        using EventRecorder events = new();
        Entity ant = Ant<NpcState>();
        PlayerHealth health = PlayerEntity.GetComponent<PlayerHealth>();
        // Reads the HUD's private redShade image by reflection; it is the red flash checked below.
        GxStaticImage flash = (GxStaticImage)typeof(InGameUI).GetField("redShade", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Hud);
        // Every 48 ms puts the player on the ant, for ms milliseconds in all, stopping early once
        // health reaches 0.
        void Touch(int ms)
        {
            for (int t = 0; t < ms && Hud.Health > 0; t += 48)
            {
                Player.Position = Pos(ant).Position;
                game.Run(48);
            }
        }

        // Two 48 ms touches land a single hit: 12 to 8, with invincibility and the flash on.
        Touch(96);
        Assert.Equal(8, Hud.Health);
        Assert.True(health.Invincible);
        Assert.True(flash.Alpha > 0, "the HUD flashes red");
        Assert.Single(events.Messages, m => m.Type == MESSAGE_TYPE.PLAYER_HIT);

        // Two more seconds on the ant take nothing while the invincibility lasts.
        Touch(2000);
        Assert.Equal(8, Hud.Health);
        Assert.Equal(8, Drawn.OfType<GxUiHealthDisplay>().Single().Health);   // the hearts have counted down

        // The touches go on until health reaches 0, where the loop stops.
        Touch(8000);
        Assert.Equal(0, Hud.Health);
        Assert.Single(events.Messages, m => m.Type == MESSAGE_TYPE.PLAYER_DYING);
        Assert.True(AIEngine.Paused);
        game.Run(500);
        Assert.Contains(Drawn.OfType<GxStaticImage>(), i => Texture(i) == ContentLoader.Load<Texture2D>("Screens/Levels/Common/EndSequence/heart_image1") && i.Alpha > 0);

        // The death sequence hands over to the results screen within 4 s, and its private status
        // field, read by reflection, records Death.
        RunUntil(() => ScreenManager.currentScreen is ResultsScreen, 4000);
        Assert.Equal(ResultsScreen.StageCompletionState.Death,
            typeof(ResultsScreen).GetField("status", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ScreenManager.currentScreen));
    }

    [Fact]
    public void AKilledAntSplatsAndDisappears_TheScoreRisesByTheComboMultiplier()
    {
        game.EnterLevel(1);
        using EventRecorder events = new();
        Entity normal = Ant<NpcState>(), armoured = Ant<NpcStateArmouredAnt>(), fire = Ant<NpcStateFireAnt>();
        void Pot(Entity ant)   // a thrown pot landing on the ant (4 damage)
        {
            GameController.AddMessage(new MsgPotExplode { Position = Pos(ant).Position });
            game.Run(32);
        }

        // One pot kills the plain ant, which goes straight to DYING.
        Pot(normal);
        Assert.Equal(NpcAction.DYING, State(normal).state);
        // The splat animation is drawn 1 px below the dead ant's position.
        AnAnimation splat = Assert.Single(Drawn.OfType<AnAnimation>(), a => a.Position == Pos(normal).Position + Vector3.UnitY);
        Assert.Contains(Drawn.OfType<GxText>(), t => t.Text == "Combo x");
        Assert.Equal(100, Hud.Score);

        Pot(armoured); Pot(armoured);   // 8 health each
        // Each kill adds to the score: 100 for the plain ant, 150 for the armoured one, then 220
        // for the fire ant with the combo applied, 470 in all.
        Assert.Equal(100 + 150, Hud.Score);
        Pot(fire); Pot(fire);
        Assert.Equal(100 + 150 + 220, Hud.Score);   // the third kill in a row: x1.1
        Assert.Equal(3, Hud.NpcsKilled);
        Assert.Equal(3, events.Messages.Count(m => m.Type == MESSAGE_TYPE.NPC_DEATH));

        // After 1.2 s no ant is drawn; 500 ms more and the dead entities and the splat are gone,
        // and the HUD shows 470.
        game.Run(1200);
        Assert.Empty(Drawn.OfType<NpcAnimation>());
        game.Run(500);
        Assert.Contains(Drawn.OfType<GxText>(), t => t.Layer == GRAPHICS_LAYER.OVERLAY4 && t.Text == "470");   // the HUD's score
        Assert.DoesNotContain(ScreenManager.currentScreen.entities, e => e == normal || e == armoured || e == fire);
        Assert.DoesNotContain(splat, Drawn);
    }
}
