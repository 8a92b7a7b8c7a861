using UnityEngine;

/// <summary>
/// References to the widgets of one character cell; id keys GlobalData2.characters.
/// </summary>
public class CharacterListItemParts : MonoBehaviour {

    public UISprite character;
    public UISprite backImage;
    public UISprite innerMark;
    public UISprite gradeMark;
    public UISprite lockMark;
    public UISprite cover;
    public UILabel name;
    public GameObject new_mark;
    
    public nui_tween3_exchanger white_cover;

    public string id;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {	}
}
