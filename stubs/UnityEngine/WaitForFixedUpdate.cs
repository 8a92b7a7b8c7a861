// Stand-in for UnityEngine.WaitForFixedUpdate (Unity is not available here): a coroutine resumes after the next FixedUpdate.
namespace UnityEngine
{
	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}
}
