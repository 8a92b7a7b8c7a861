// Stand-in for the namespace UnityEngine.UI (Unity's UI package is not available here): the game names it in using lines and uses none of its types.
namespace UnityEngine.UI
{
	internal static class NamespaceMarker
	{
	}
}
