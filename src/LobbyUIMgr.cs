using UnityEngine;
using System.Collections;

/**
 * @brief Lobby UI Manager.
 * 페이지 전환.
*/
public class LobbyUIMgr : MonoBehaviour {
    /// <summary>
    /// public Top UI. 인스펙터에서 Top UI Object 주입.
    /// </summary>
	public LobbyTopUIMgr topUIMgr;
	public TweenAlpha full_block;
	
	public GameObject option_Dlg;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// 스테이지 버튼 클릭
    /// </summary>
    public void OnStageButtonClick()
    {
		InputControllerMgr.dragState = "none";
    }
    /// <summary>
    /// 레시피 버튼 클릭
    /// </summary>
    public void OnRecipeButtonClick()
    {
    }

    /// <summary>
    /// 상점 버튼 클릭
    /// </summary>
    public void OnStoreButtonClick()
    {
    }

    /// <summary>
    /// 옵션 버튼 클릭
    /// </summary>
    public void OnOptionButtonClick()
    {
		print ("option");
    }
	
	/// <summary>
	/// Must be started with StartCoroutine: plays the full-screen fade in reverse, waits 0.5 s,
	/// then loads.
	/// </summary>
	public IEnumerator SceneLoad(string name)
	{
		full_block.PlayReverse();
		
		// WaitForSeconds uses scaled time and would never finish at timeScale 0, so a paused game
		// is resumed first.
		if(Time.timeScale == 0)
		{
			Time.timeScale = 1;
		}
		
		yield return new WaitForSeconds(0.5f);
		
		// "store" and any unknown name both load "select_character".
		switch (name)
        {
            case "stage":
				Application.LoadLevel("stage_select");
                break;
            case "recipe":
				Application.LoadLevel("recipe_scene");
                break;
            case "store":
				Application.LoadLevel("select_character");
                break;
            default:
				Application.LoadLevel("select_character");
                break;
        }
	}
	
	public void OnCloseOptionButton()
	{
		option_Dlg.SetActive(false);
	}
}
