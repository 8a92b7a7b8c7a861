// Stand-in for UnityEngine.RequireComponent (Unity is not available here): names a component the script needs beside it.
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : System.Attribute
	{
		public RequireComponent(System.Type type)
		{
		}
	}
}
