// Stand-in for UnityEngine.SerializeField (Unity is not available here): marks a private field the inspector shows.
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class SerializeField : System.Attribute
	{
	}
}
