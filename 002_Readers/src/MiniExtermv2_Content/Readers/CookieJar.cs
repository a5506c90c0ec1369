/*
 * A SolidBlock subclass with its own reader, which parses the start location as X then Y Int32
 * values, the same layout the block readers use.
 */
using Microsoft.Xna.Framework.Content;

namespace MiniExterm_v2_Content.Readers
{
	public class CookieJar : SolidBlock
	{
		public class CookieJarReader : ContentTypeReader<CookieJar>
		{
			protected override CookieJar Read (ContentReader input, CookieJar existingInstance)
			{
                var result = new CookieJar();
                result.StartLocationX = input.ReadInt32();
                result.StartLocationY = input.ReadInt32();

                return result;
			}
		}
	}
}
