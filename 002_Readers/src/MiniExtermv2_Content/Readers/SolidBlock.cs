/*
 * Base block type holding a start location, plus two readers that parse X then Y as Int32: a fixed
 * one for SolidBlock and a generic one for any subclass.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace MiniExterm_v2_Content.Readers
{
	public class SolidBlock
	{
        public int StartLocationX;
        public int StartLocationY;
		
        public class SolidBlockReader : ContentTypeReader<SolidBlock>
		{
            protected override SolidBlock Read(ContentReader input, SolidBlock existingInstance)
			{
                var result = new SolidBlock();
                result.StartLocationX = input.ReadInt32();
                result.StartLocationY = input.ReadInt32();

                return result;
			}
		}

        // The reader of each subclass (StandardSolidBlock, PushSolidBlock, Block1x4, ...): the same fields, read into that type
        public class SolidBlockReader<T> : ContentTypeReader<T> where T : SolidBlock, new()
        {
            protected override T Read(ContentReader input, T existingInstance)
            {
                // Object initializers run left to right, so X is read before Y, matching the
                // non-generic reader.
                return new T { StartLocationX = input.ReadInt32(), StartLocationY = input.ReadInt32() };
            }
        }
	}
}
