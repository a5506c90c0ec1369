/*
 * Empty SolidBlock subclass, readable by SolidBlockReader<T> as start X then Y.
 */
using Microsoft.Xna.Framework.Content;
namespace MiniExterm_v2_Content.Readers
{
	public class StandardSolidBlock : SolidBlock
	{
	}
}
