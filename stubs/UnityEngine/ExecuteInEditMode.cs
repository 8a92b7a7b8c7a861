// Stand-in for UnityEngine.ExecuteInEditMode (Unity is not available here): there is no editor, so it changes nothing.
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : System.Attribute
	{
	}
}
