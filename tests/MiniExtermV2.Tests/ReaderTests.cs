/*
 * Writes a level info XNB into the ReaderTestContent folder beside the test binaries, loads it
 * through a ContentManager and checks every LevelInfo field against the value written.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using MiniExterm_v2_Content.Readers;

namespace MiniExtermV2.Tests;

public class ReaderTests
{
    /// <summary>
    /// A new manager per call, so nothing comes from an earlier load's cache.
    /// </summary>
    static ContentManager Manager()
    {
        return new ContentManager(new GameServiceContainer(), "ReaderTestContent");
    }

    [Fact]
    public void LevelInfoLoadsThroughTheContentManager()
    {
        Xnb.Write(Path.Combine(AppContext.BaseDirectory, "ReaderTestContent", "level-1.xnb"),
            ["MiniExterm_v2_Content.Readers.LevelInfo+LevelInfoReader, MiniExtermv2_Content"], w =>
            {
                // All numbers go out as 32-bit ints; the start position is compared as floats.
                w.Write(100); w.Write(200); w.Write(90); w.Write(2);
                w.Write("walls-1"); w.Write("blocks-1"); w.Write("npcs-1"); w.Write("floor-1"); w.Write("navmesh-1"); w.Write("dialog-1");
                w.Write(640); w.Write(480);
                w.Write(5); w.Write(30); w.Write(8);
            });

        LevelInfo info = Manager().Load<LevelInfo>("level-1");

        Assert.Equal((100f, 200f, 90, 2), (info.PlayerStartX, info.PlayerStartY, info.PlayTime, info.NextLevel));
        Assert.Equal(["walls-1", "blocks-1", "npcs-1", "floor-1", "navmesh-1", "dialog-1"],
            [info.WallTilesFile, info.MapObjectsFile, info.NpcFile, info.FloorFile, info.NavMeshFile, info.DialogFile]);
        Assert.Equal((640, 480), (info.LevelCompleteTriggerPosX, info.LevelCompleteTriggerPosY));
        Assert.Equal((5, 30, 8), (info.NpcsKilledForCookie, info.SecondsForCookie, info.HealthForCookies));
    }
}
