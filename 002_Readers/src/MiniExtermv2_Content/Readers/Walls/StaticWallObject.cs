/*
 * Wall with direction and decoration strings, read after the inherited X and Y start location.
 */
using MiniExterm_v2_Content.Readers;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;

namespace MiniExterm_v2_Content.Readers.Walls
{
    public class StaticWallObject : WallObject
    {
        public string Direction;
        public string Decoration;
        
        public class StaticWallObjectReader : ContentTypeReader<StaticWallObject>
        {
            /// <summary>
            /// Like DoorWallObjectReader, this repeats the base X and Y reads itself. Keep the
            /// order X, Y, direction, decoration in step with the content writer.
            /// </summary>
            protected override StaticWallObject Read(ContentReader input, StaticWallObject existingInstance)
            {
                var result = new StaticWallObject();
                result.StartLocationX = input.ReadInt32();
                result.StartLocationY = input.ReadInt32();
                result.Direction = input.ReadString();
                result.Decoration = input.ReadString();

                return result;
            }
        }
    }
}
