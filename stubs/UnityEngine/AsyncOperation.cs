// Stand-in for UnityEngine.AsyncOperation (Unity is not available here): a level load that runs over a few frames; a coroutine that yields it waits until it is done.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
