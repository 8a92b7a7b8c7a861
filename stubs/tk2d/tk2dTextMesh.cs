// Stand-in for 2D Toolkit's tk2dTextMesh (tk2d is not available here): keeps the text it is given.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}
