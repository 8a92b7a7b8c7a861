// Stand-in for NGUI's UIDragDropItem (NGUI is not available here): the base of a draggable item; no dragging happens here.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
}
