/*
 * Holds a navigation mesh as one NavMeshNode array, read through ReadObject in a single call.
 */
using Microsoft.Xna.Framework.Content;

namespace MiniExterm_v2_Content.Readers.NavMesh
{
    public class NavMesh
    {
		public NavMeshNode[] Nodes;

		public class NavMeshReader : ContentTypeReader<NavMesh>
        {
            protected override NavMesh Read(ContentReader input, NavMesh existingInstance)
			{
                var result = new NavMesh();
                result.Nodes = input.ReadObject<NavMeshNode[]>();

				return result;
			}
		}
	}
}
