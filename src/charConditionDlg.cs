using UnityEngine;

/// <summary>
/// Holds the widgets of this dialog and has no behaviour.
/// </summary>
public class charConditionDlg : MonoBehaviour {

	public UISprite characterImage;
	public UILabel characterName;
	public UISprite medalImage;
	public UISprite characterCardImage;
	public UILabel TextLabel;
	public UILabel CountLabel;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
