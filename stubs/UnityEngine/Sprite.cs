// Stand-in for UnityEngine.Sprite (Unity is not available here): a part of a texture, kept as the texture and its rectangle; nothing is drawn.
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite()
		{
		}

		public Texture2D texture { get; set; }

		public Rect rect { get; set; }
	}
}
