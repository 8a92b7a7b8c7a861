/*
 * Picks one of five per-language sprite names from GlobalData2.language, falling back to en. It
 * then calls MakePixelPerfect while keeping the transform's original scale. When lateUpdate is
 * set, LastUpdate repeats the same selection once more after a short delay.
 */
using UnityEngine;
using System.Collections;

public class LocalizingImage : MonoBehaviour {
	
	public string kr;
	public string en;
	public string jp;
	public string cs;
	public string ct;
	UISprite sprite;

	public bool lateUpdate;
	public Vector3 scale = new Vector3(1, 1, 1);

	void Start () {
		sprite = this.gameObject.GetComponent<UISprite>();
		// The scale is read before MakePixelPerfect and written back after it, so the transform
		// keeps its original scale.
		scale = sprite.gameObject.transform.localScale;
		if(GlobalData2.language.Contains("ko_KR"))
		{
			sprite.spriteName = kr;
		}
		else if(GlobalData2.language.Contains("ja_JP"))
		{
			sprite.spriteName = jp;
		}
		else if(GlobalData2.language.Contains("zh_CN"))
		{
			sprite.spriteName = cs;
		}
		else if(GlobalData2.language.Contains("zh_TW"))
		{
			sprite.spriteName = ct;
		}
		else
		{
			sprite.spriteName = en;
		}
		sprite.MakePixelPerfect();
		sprite.gameObject.transform.localScale = scale;
		if(lateUpdate)
			StartCoroutine(LastUpdate());
	}

	/// <summary>
	/// Repeats Start's selection 0.01 seconds later, using GlobalData2.language and the transform
	/// scale as they are at that moment.
	/// </summary>
	IEnumerator LastUpdate()
	{
		yield return new WaitForSeconds(0.01f);
		sprite = this.gameObject.GetComponent<UISprite>();
		scale = sprite.gameObject.transform.localScale;
		if(GlobalData2.language.Contains("ko_KR"))
		{
			sprite.spriteName = kr;
		}
		else if(GlobalData2.language.Contains("ja_JP"))
		{
			sprite.spriteName = jp;
		}
		else if(GlobalData2.language.Contains("zh_CN"))
		{
			sprite.spriteName = cs;
		}
		else if(GlobalData2.language.Contains("zh_TW"))
		{
			sprite.spriteName = ct;
		}
		else
		{
			sprite.spriteName = en;
		}
		sprite.MakePixelPerfect();
		sprite.gameObject.transform.localScale = scale;

	}

}
