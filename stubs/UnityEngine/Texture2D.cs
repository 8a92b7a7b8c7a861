// Stand-in for UnityEngine.Texture2D (Unity is not available here): a 2D image asset that keeps its name and size; no pixels are kept or drawn.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		public Texture2D()
		{
		}

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
