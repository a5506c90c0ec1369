/*
 * Base wall type holding a start location, read as X then Y Int32 values. DoorWallObject and
 * StaticWallObject extend it with string fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using MiniExterm_v2_Content.Readers.Walls;

namespace MiniExterm_v2_Content.Readers
{
	public class WallObject
	{
        public int StartLocationX;
        public int StartLocationY;

		/// <summary>
		/// Builds only a plain WallObject, and each subclass has its own reader.
		/// </summary>
		public class WallObjectReader : ContentTypeReader<WallObject>
		{
            protected override WallObject Read(ContentReader input, WallObject existingInstance)
			{
                var result = new WallObject();
                result.StartLocationX = input.ReadInt32();
                result.StartLocationY = input.ReadInt32();

                return result;
			}
		}
	}
}
