using UnityEngine;

/// <summary>
/// Sits on a select slot and holds no state.
/// </summary>
public class SelectChracterSlot : MonoBehaviour 
 {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
