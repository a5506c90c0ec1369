/*
 * Holds a level's map objects and solid blocks, read as two arrays one after the other. Each array
 * goes through ReadObject, which reads a type-reader id before each element, so the SolidBlock
 * array can hold subclasses such as PushSolidBlock or CookieJar, each parsed by its own reader.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using MiniExterm_v2_Content.Readers;

namespace MiniExterm_v2_Content.Readers
{
    public class LevelBlocks
    {
        private MapObject[] mapObjects;
        private SolidBlock[] mapBlocks;

		public MapObject[] MapObjects
        {
            get
            {
                return mapObjects;
            }
            set
            {
                mapObjects = value;
            }
        }
        public SolidBlock[] MapBlocks
        {
            get
            {
                return mapBlocks;
            }
            set
            {
                mapBlocks = value;
            }
        }
        
        public class LevelBlocksReader : ContentTypeReader<LevelBlocks>
		{
            protected override LevelBlocks Read(ContentReader input, LevelBlocks existingInstance)
			{
                var result = new LevelBlocks();
                // MapObjects must be read first. Reading the arrays in the other order would
                // misparse both.
                result.MapObjects = input.ReadObject<MapObject[]>();
                result.MapBlocks = input.ReadObject<SolidBlock[]>();

				return result;
			}
		}
	}
}
