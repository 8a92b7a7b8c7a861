// Stand-in for UnityEngine.MeshRenderer (Unity is not available here): the renderer of a MeshFilter's mesh; it keeps what Renderer keeps and draws nothing.
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
		public MeshRenderer()
		{
		}
	}
}
