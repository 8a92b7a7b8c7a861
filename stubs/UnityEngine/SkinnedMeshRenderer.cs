// Stand-in for UnityEngine.SkinnedMeshRenderer (Unity is not available here): the renderer of a skinned mesh; it keeps its shared mesh and what Renderer keeps, and neither skins nor draws.
namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		public SkinnedMeshRenderer()
		{
		}

		public Mesh sharedMesh { get; set; }
	}
}
