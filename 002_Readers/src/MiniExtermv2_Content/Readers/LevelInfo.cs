/*
 * Holds a level's settings: player start, play time, next level, the names of six related content
 * files, a completion trigger position and three cookie thresholds. The reader fills all fifteen
 * fields from a fixed sequence of four Int32 values, six strings and five more Int32 values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace MiniExterm_v2_Content.Readers
{
	public class LevelInfo
	{
        public float PlayerStartX;
        public float PlayerStartY;
        public int PlayTime;
        public int NextLevel;
		public string WallTilesFile;
        public string MapObjectsFile;
        public string NpcFile;
        public string FloorFile;
        public string NavMeshFile;
        public string DialogFile;
        
        public int LevelCompleteTriggerPosX;
        public int LevelCompleteTriggerPosY;

        public int NpcsKilledForCookie;
        public int SecondsForCookie;
        public int HealthForCookies;

		public class LevelInfoReader : ContentTypeReader<LevelInfo>
		{
            protected override LevelInfo Read(ContentReader input, LevelInfo existingInstance)
			{
                var result = new LevelInfo();
                // Start coordinates are stored as Int32 and widened to float on assignment, so 320
                // becomes 320f.
                result.PlayerStartX = input.ReadInt32();
				result.PlayerStartY = input.ReadInt32();
				result.PlayTime = input.ReadInt32();
				result.NextLevel = input.ReadInt32();
				// Only the name strings are kept here, and this reader loads none of the files
				// they name.
				result.WallTilesFile = input.ReadString();
				result.MapObjectsFile = input.ReadString();
                result.NpcFile = input.ReadString();
                result.FloorFile = input.ReadString();
                result.NavMeshFile = input.ReadString();
                result.DialogFile = input.ReadString();
                

                result.LevelCompleteTriggerPosX = input.ReadInt32();
                result.LevelCompleteTriggerPosY = input.ReadInt32();

                result.NpcsKilledForCookie = input.ReadInt32();
                result.SecondsForCookie = input.ReadInt32();
                result.HealthForCookies = input.ReadInt32();

				return result;
			}
		}
	}
}
