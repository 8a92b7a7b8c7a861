// Stand-in for UnityEngine.Texture (Unity is not available here): an image asset that only keeps its name; no pixels are loaded or drawn.
namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture()
		{
		}
	}
}
