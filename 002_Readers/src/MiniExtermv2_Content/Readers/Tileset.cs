/*
 * Holds a tileset as one Tile array, read through ReadObject so that each element goes through the
 * reader for Tile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace MiniExterm_v2_Content.Readers
{
	public class Tileset
	{
        public Tile[] Tiles;
        
        public class TilesetReader : ContentTypeReader<Tileset>
		{
            protected override Tileset Read(ContentReader input, Tileset existingInstance)
			{
                var result = new Tileset();
                result.Tiles = input.ReadObject<Tile[]>();

                return result;
			}
		}
	}
}
