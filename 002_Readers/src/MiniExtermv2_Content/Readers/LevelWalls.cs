/*
 * Holds a level's wall tiles as one WallObject array. Elements can be DoorWallObject or
 * StaticWallObject, each read by its own reader.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using MiniExterm_v2_Content.Readers;

namespace MiniExterm_v2_Content.Readers
{
    public class LevelWalls
    {
        public WallObject[] WallTiles;
        
        public class LevelWallsReader : ContentTypeReader<LevelWalls>
		{
            protected override LevelWalls Read(ContentReader input, LevelWalls existingInstance)
			{
                var result = new LevelWalls();
                result.WallTiles = input.ReadObject<WallObject[]>();

				return result;
			}
		}
	}
}
