/*
 * Holds one NPC entry: a type string and an X, Y position, read from content in that order.
 */
using Microsoft.Xna.Framework.Content;

namespace MiniExterm_v2_Content.Readers
{
    public class Npc
    {
        public string Type;
        public int PosX;
        public int PosY;

		public class NpcReader : ContentTypeReader<Npc>
        {
            protected override Npc Read(ContentReader input, Npc existingInstance)
			{
                var result = new Npc();
                // Type is kept as a raw string, and nothing here checks its value.
                result.Type = input.ReadString();
                result.PosX = input.ReadInt32();
                result.PosY = input.ReadInt32();

				return result;
			}
		}
	}
}
