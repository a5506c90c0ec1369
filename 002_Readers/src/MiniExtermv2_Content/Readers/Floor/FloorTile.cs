/*
 * Holds one floor tile, a type string plus X and Y, read from content in that order.
 */
using Microsoft.Xna.Framework.Content;

namespace MiniExterm_v2_Content.Readers.Floor
{
    public class FloorTile
    {
        public string Type;
        public int X, Y;

        /// <summary>
        /// A separate type from LevelFloor.LevelFloorReader despite the shared name, because each
        /// is nested in its own class.
        /// </summary>
        public class LevelFloorReader : ContentTypeReader<FloorTile>
        {
            protected override FloorTile Read(ContentReader input, FloorTile existingInstance)
            {
                var result = new FloorTile();
                result.Type = input.ReadString();
                result.X = input.ReadInt32();
                result.Y = input.ReadInt32();

                return result;
            }
        }
    }
}
