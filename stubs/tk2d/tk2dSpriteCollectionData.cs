// Stand-in for 2D Toolkit's tk2dSpriteCollectionData (tk2d is not available here): only the type, which src's tk2dRuntime.ISpriteCollectionForceBuild takes as a parameter.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
