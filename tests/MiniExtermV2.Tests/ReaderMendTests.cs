/*
 * Writes small XNB files with Xnb.Write and loads them through the MonoGame content pipeline,
 * checking that each content reader takes its fields in the order they were written and builds the
 * right type. Each test lists its readers by type name. In the body, a nested object starts with a
 * 7-bit index into that list counted from 1, with 0 meaning null; Xnb.Write has already written
 * index 1 for the primary object. The tests cover level info, every block type, the cookie jar,
 * walls and doors, and nav mesh nodes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using MiniExterm_v2_Content.Readers;
using MiniExterm_v2_Content.Readers.NavMesh;
using MiniExterm_v2_Content.Readers.Walls;

namespace MiniExtermV2.Tests;

/// <summary>The content readers read every field the level files hold, in the order the files hold them.</summary>
public class ReaderMendTests
{
    /// <summary>
    /// Appended to a type name to name the content assembly that holds it.
    /// </summary>
    const string Asm = ", MiniExtermv2_Content";
    const string Readers = "MiniExterm_v2_Content.Readers.";

    /// <summary>
    /// The name of MonoGame's generic ArrayReader over one element type, in .NET's [[...]] syntax
    /// for a generic argument.
    /// </summary>
    static string ArrayOf(string type) => "Microsoft.Xna.Framework.Content.ArrayReader`1[[" + type + "]]";

    /// <summary>A new manager per test: nothing comes from another test's asset cache.</summary>
    static T Load<T>(string name, string[] readers, Action<BinaryWriter> body)
    {
        Xnb.Write(Path.Combine(AppContext.BaseDirectory, "ReaderMendContent", name + ".xnb"), readers, body);
        return new ContentManager(new GameServiceContainer(), "ReaderMendContent").Load<T>(name);
    }

    [Fact]
    public void LevelInfoReadsTheDialogFileAfterTheNavMeshFile()
    {
        LevelInfo info = Load<LevelInfo>("level", [Readers + "LevelInfo+LevelInfoReader" + Asm], w =>
        {
            // Start x and y, play time and next level, then the six file names, the level-complete
            // trigger position and the three cookie values.
            w.Write(100); w.Write(200); w.Write(90); w.Write(2);
            w.Write("walls"); w.Write("blocks"); w.Write("npcs"); w.Write("floor"); w.Write("navmesh"); w.Write("dialog");
            w.Write(640); w.Write(480);
            w.Write(5); w.Write(30); w.Write(8);
        });

        Assert.Equal(("navmesh", "dialog"), (info.NavMeshFile, info.DialogFile));
        Assert.Equal((640, 480, 5, 30, 8), (info.LevelCompleteTriggerPosX, info.LevelCompleteTriggerPosY,
            info.NpcsKilledForCookie, info.SecondsForCookie, info.HealthForCookies));
    }

    /// <summary>Every block type LevelFactory.CreateBlocks builds: the SolidBlock subclasses but the cookie jar.</summary>
    public static TheoryData<Type> BlockTypes() =>
        new(typeof(SolidBlock).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(SolidBlock)) && t != typeof(CookieJar)));

    [Theory]
    [MemberData(nameof(BlockTypes))]
    public void ABlockSubclassLoadsAsItselfAtItsPosition(Type type)
    {
        // SolidBlockReader is a generic nested in SolidBlock; its argument is the block type's
        // full name with the assembly.
        string reader = Readers + "SolidBlock+SolidBlockReader`1[[" + type.FullName + Asm + "]]" + Asm;
        // Indices in the body: 2 is the MapObject array, 3 the SolidBlock array and 4 this block's
        // reader, which reads x then y.
        LevelBlocks blocks = Load<LevelBlocks>("blocks-" + type.Name,
            [Readers + "LevelBlocks+LevelBlocksReader" + Asm, ArrayOf(Readers + "MapObject" + Asm), ArrayOf(Readers + "SolidBlock" + Asm), reader], w =>
            {
                w.Write7BitEncodedInt(2); w.Write(0);                      // no map objects
                w.Write7BitEncodedInt(3); w.Write(1);                      // one block
                w.Write7BitEncodedInt(4); w.Write(384); w.Write(512);
            });

        SolidBlock block = Assert.Single(blocks.MapBlocks);
        Assert.Equal(type, block.GetType());
        Assert.Equal((384, 512), (block.StartLocationX, block.StartLocationY));
    }

    [Fact]
    public void ACookieJarReadsItsPosition()
    {
        // This list has no MapObject array, so 2 is the SolidBlock array and 3 the jar reader,
        // written once per jar.
        LevelBlocks blocks = Load<LevelBlocks>("blocks-jar",
            [Readers + "LevelBlocks+LevelBlocksReader" + Asm, ArrayOf(Readers + "SolidBlock" + Asm), Readers + "CookieJar+CookieJarReader" + Asm], w =>
            {
                w.Write7BitEncodedInt(0);                                  // no map objects
                w.Write7BitEncodedInt(2); w.Write(2);
                w.Write7BitEncodedInt(3); w.Write(256); w.Write(384);
                w.Write7BitEncodedInt(3); w.Write(640); w.Write(128);
            });

        Assert.Equal([(256, 384), (640, 128)], blocks.MapBlocks.Select(b => (b.StartLocationX, b.StartLocationY)));
        Assert.All(blocks.MapBlocks, b => Assert.IsType<CookieJar>(b));
    }

    [Fact]
    public void WallsAndDoorsReadTheirPositionBeforeTheirLook()
    {
        // Index 3 is the static wall reader, taking x, y, direction and decoration; index 4 is the
        // door reader, taking x, y and direction only.
        LevelWalls walls = Load<LevelWalls>("walls",
            [Readers + "LevelWalls+LevelWallsReader" + Asm, ArrayOf(Readers + "WallObject" + Asm),
             Readers + "Walls.StaticWallObject+StaticWallObjectReader" + Asm, Readers + "Walls.DoorWallObject+DoorWallObjectReader" + Asm], w =>
            {
                w.Write7BitEncodedInt(2); w.Write(3);
                w.Write7BitEncodedInt(3); w.Write(192); w.Write(0); w.Write("Top"); w.Write("Window");
                w.Write7BitEncodedInt(4); w.Write(960); w.Write(576); w.Write("Left");
                w.Write7BitEncodedInt(3); w.Write(0); w.Write(384); w.Write("Left"); w.Write("None");
            });

        StaticWallObject top = Assert.IsType<StaticWallObject>(walls.WallTiles[0]);
        DoorWallObject door = Assert.IsType<DoorWallObject>(walls.WallTiles[1]);
        StaticWallObject left = Assert.IsType<StaticWallObject>(walls.WallTiles[2]);
        Assert.Equal((192, 0, "Top", "Window"), (top.StartLocationX, top.StartLocationY, top.Direction, top.Decoration));
        Assert.Equal((960, 576, "Left"), (door.StartLocationX, door.StartLocationY, door.Direction));
        Assert.Equal((0, 384, "Left", "None"), (left.StartLocationX, left.StartLocationY, left.Direction, left.Decoration));
    }

    [Fact]
    public void NavMeshNodesReadTheirIdFirst()
    {
        // Index 3 reads a node's id, min x, min y, max x and max y, then its neighbours as index
        // 4, an int array whose items follow the count with no index of their own; node 0
        // neighbours 1, and node 1 neighbours 0.
        NavMesh mesh = Load<NavMesh>("navmesh",
            [Readers + "NavMesh.NavMesh+NavMeshReader" + Asm, ArrayOf(Readers + "NavMesh.NavMeshNode" + Asm),
             Readers + "NavMesh.NavMeshNode+NavMeshNodeReader" + Asm, ArrayOf("System.Int32, mscorlib"), "Microsoft.Xna.Framework.Content.Int32Reader"], w =>
            {
                w.Write7BitEncodedInt(2); w.Write(2);                      // two nodes
                w.Write7BitEncodedInt(3); w.Write(0); w.Write(96); w.Write(0); w.Write(480); w.Write(384);
                w.Write7BitEncodedInt(4); w.Write(1); w.Write(1);
                w.Write7BitEncodedInt(3); w.Write(1); w.Write(480); w.Write(0); w.Write(864); w.Write(384);
                w.Write7BitEncodedInt(4); w.Write(1); w.Write(0);
            });

        Assert.Equal([0, 1], mesh.Nodes.Select(n => n.Id));
        Assert.Equal([(96, 0, 480, 384), (480, 0, 864, 384)], mesh.Nodes.Select(n => (n.MinX, n.MinY, n.MaxX, n.MaxY)));
        Assert.Equal([[1], [0]], mesh.Nodes.Select(n => n.Neighbours));
    }
}
