// Stand-in for NGUI's UIAtlas (NGUI is not available here): an atlas a sprite refers to; no sprite art is loaded.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
