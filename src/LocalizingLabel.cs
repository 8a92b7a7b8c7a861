/*
 * Once, in Start, sets the UILabel text to the field matching GlobalData2.language, using en when
 * none of the four checked codes match, and keeps the transform's scale.
 */
using UnityEngine;

public class LocalizingLabel : MonoBehaviour {
	
	public string kr;
	public string en;
	public string jp;
	public string cs;
	public string ct;
	UILabel label;
	public Vector3 scale = new Vector3(1, 1, 1);

	void Start () {
		label = this.gameObject.GetComponent<UILabel>();
		scale = label.gameObject.transform.localScale;
		if(GlobalData2.language.Contains("ko_KR"))
		{
			label.text = kr;
		}
		else if(GlobalData2.language.Contains("ja_JP"))
		{
			label.text = jp;
		}
		else if(GlobalData2.language.Contains("zh_CN"))
		{
			label.text = cs;
		}
		else if(GlobalData2.language.Contains("zh_TW"))
		{
			label.text = ct;
		}
		else
		{
			label.text = en;
		}
		label.gameObject.transform.localScale = scale;
	}

}
