// Stand-in for UnityEngine.Texture (Unity is not available here): an image asset that only keeps its name and size; no pixels are loaded or drawn.
namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture()
		{
		}

		public virtual int width { get; set; }

		public virtual int height { get; set; }
	}
}
