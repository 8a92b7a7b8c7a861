// Stand-in for UnityEngine.Texture2D (Unity is not available here): a 2D image asset that keeps its name; no pixels are kept or drawn.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		public Texture2D()
		{
		}
	}
}
