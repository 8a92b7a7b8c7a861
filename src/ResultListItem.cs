using UnityEngine;

/// <summary>
/// Holds the widgets of one result row and has no behaviour.
/// </summary>
public class ResultListItem : MonoBehaviour{
	public UISprite icon;
	public UILabel count;
	public UILabel score;
	public UILabel totalScore;
	public UISprite back;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
}
