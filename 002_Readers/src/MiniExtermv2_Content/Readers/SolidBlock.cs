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
	}
}
