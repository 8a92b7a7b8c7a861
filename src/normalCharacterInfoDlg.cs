using UnityEngine;

/// <summary>
/// Holds the widgets of this dialog and has no behaviour.
/// </summary>
public class normalCharacterInfoDlg : MonoBehaviour {

	public UISprite characterImage;
	public UISprite medalImage;
	public UILabel characterLabel;
	public UILabel characterInfoLabel;
	public UISprite currentImage;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
