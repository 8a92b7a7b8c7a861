/*
 * Only holds an inspector-set array of nui_tween3_exchanger references.
 */
using UnityEngine;

public class dogam_ui_eventer : MonoBehaviour {
	public nui_tween3_exchanger[] empty_img;
}
