// Stand-in for UnityEngine.AddComponentMenu (Unity is not available here): the editor's menu entry, unused here.
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Class)]
	public sealed class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
