/*
 * Block type adding no fields, so only the inherited start location is stored.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;

namespace MiniExterm_v2_Content.Readers
{
	public class CrackedBlock : SolidBlock
	{
	}
}
