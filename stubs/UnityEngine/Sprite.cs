// Stand-in for UnityEngine.Sprite (Unity is not available here): a part of a texture, kept as a blank asset; nothing is drawn.
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite()
		{
		}
	}
}
