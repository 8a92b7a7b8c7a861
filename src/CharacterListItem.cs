using UnityEngine;

/// <summary>
/// Holds the item parts shown in one row of the character list.
/// </summary>
public class CharacterListItem : MonoBehaviour {

    public CharacterListItemParts[] parts;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
