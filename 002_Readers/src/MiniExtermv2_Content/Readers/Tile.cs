/*
 * Holds one tileset tile as four strings (texture, direction, type and decoration), read in that
 * order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace MiniExterm_v2_Content.Readers
{
	public class Tile
	{
        public string Texture;
        public string Direction;
        public string Type;
        public string Decoration;
        
        public class TileReader : ContentTypeReader<Tile>
		{
            /// <summary>
            /// All four fields are strings, so reordering these reads swaps values silently instead
            /// of failing on a type mismatch.
            /// </summary>
            protected override Tile Read(ContentReader input, Tile existingInstance)
			{
                var result = new Tile();
                result.Texture = input.ReadString();
                result.Direction = input.ReadString();
                result.Type = input.ReadString();
                result.Decoration = input.ReadString();

                return result;
			}
		}
	}
}
