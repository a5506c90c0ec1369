/*
 * Empty SolidBlock subclass, read as start X then Y by the generic reader.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace MiniExterm_v2_Content.Readers
{
	public class Block3x1Left : SolidBlock
	{
	}
}
