using UnityEngine;

/// <summary>
/// Holds the widgets of this result dialog and has no behaviour of its own.
/// </summary>
public class greatCharacterInfoDlg : MonoBehaviour {

	public UISprite characterImage;
	public UILabel characterName;
	public UISprite medalImage;
	public UILabel characterLabel;
	public UILabel characterInfoLabel;
	public UILabel characterStatusLabel;
	public UISprite currentImage;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
