// Stand-in for UnityEngine.YieldInstruction (Unity is not available here).
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
