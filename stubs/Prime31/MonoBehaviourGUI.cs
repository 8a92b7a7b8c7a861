// Stand-in for Prime31.MonoBehaviourGUI (the Prime31 plug-ins are not available here): the base class of the game's Play Games manager; the game calls none of its GUI helpers.
using UnityEngine;

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour
	{
	}
}
