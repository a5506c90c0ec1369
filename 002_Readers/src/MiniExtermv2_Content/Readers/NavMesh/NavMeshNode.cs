/*
 * Holds one navigation node: an Id, four Int32 bounds and an int array of neighbours, read in that
 * order.
 */
using Microsoft.Xna.Framework.Content;

namespace MiniExterm_v2_Content.Readers.NavMesh
{
    public class NavMeshNode
    {
        public int Id;
        public int MinX;
        public int MinY;
        public int MaxX;
        public int MaxY;
        public int[] Neighbours;

		public class NavMeshNodeReader : ContentTypeReader<NavMeshNode>
        {
            protected override NavMeshNode Read(ContentReader input, NavMeshNode existingInstance)
			{
                var result = new NavMeshNode();
                result.Id = input.ReadInt32();
                result.MinX = input.ReadInt32();
                result.MinY = input.ReadInt32();
                result.MaxX = input.ReadInt32();
                result.MaxY = input.ReadInt32();
                // Read through ReadObject rather than as raw Int32 values, so the stream carries a
                // type-reader id and an element count before the neighbour values.
                result.Neighbours = input.ReadObject<int[]>();
				return result;
			}
		}
	}
}
