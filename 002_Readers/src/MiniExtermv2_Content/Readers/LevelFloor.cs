/*
 * Holds a level's floor tiles and outside tiles as two FloorTile arrays, read in that order.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using MiniExterm_v2_Content.Readers.Floor;

namespace MiniExterm_v2_Content.Readers
{
    public class LevelFloor
    {
		public FloorTile[] FloorTiles;
        public FloorTile[] OutsideTiles;

		public class LevelFloorReader : ContentTypeReader<LevelFloor>
        {
            protected override LevelFloor Read(ContentReader input, LevelFloor existingInstance)
			{
                var result = new LevelFloor();
                // FloorTiles comes before OutsideTiles in the stream, and both use the same
                // element reader.
                result.FloorTiles = input.ReadObject<FloorTile[]>();
                result.OutsideTiles = input.ReadObject<FloorTile[]>();

				return result;
			}
		}
	}
}
