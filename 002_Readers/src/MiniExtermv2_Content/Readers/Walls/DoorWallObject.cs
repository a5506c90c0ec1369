/*
 * Wall with a direction string, read after the inherited X and Y.
 */
using MiniExterm_v2_Content.Readers;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;

namespace MiniExterm_v2_Content.Readers.Walls
{
    public class DoorWallObject : WallObject
    {
        public string Direction;

        public class DoorWallObjectReader : ContentTypeReader<DoorWallObject>
        {
            /// <summary>
            /// Repeats the base layout instead of calling WallObjectReader, so a change to
            /// WallObject's stored fields has to be made here as well.
            /// </summary>
            protected override DoorWallObject Read(ContentReader input, DoorWallObject existingInstance)
            {
                var result = new DoorWallObject();
                result.StartLocationX = input.ReadInt32();
                result.StartLocationY = input.ReadInt32();
                result.Direction = input.ReadString();

                return result;
            }
        }
    }
}
