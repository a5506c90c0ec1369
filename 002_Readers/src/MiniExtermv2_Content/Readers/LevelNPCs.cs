/*
 * Holds a level's NPCs, read as one Npc array through ReadObject, with each element parsed as
 * type, X, Y.
 */
using Microsoft.Xna.Framework.Content;

namespace MiniExterm_v2_Content.Readers
{
    public class LevelNPCs
    {
		public Npc[] NpcList;

		public class LevelNPCsReader : ContentTypeReader<LevelNPCs>
        {
            protected override LevelNPCs Read(ContentReader input, LevelNPCs existingInstance)
			{
                var result = new LevelNPCs();
                result.NpcList = input.ReadObject<Npc[]>();

				return result;
			}
		}
	}
}
