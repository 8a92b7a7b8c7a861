/*
 * Title screen that fades out on a button press and then loads the chosen scene. Each button
 * stores its choice and plays TweenAlphaBase in reverse. FadeFinished then loads TestScene if the
 * start button was used, or otherwise the scene that matches map_select_no.
 */
using UnityEngine;

public class MainUI : MonoBehaviour
{
	[SerializeField]
	TweenAlpha			TweenAlphaBase;
	[SerializeField]
	GameObject			ButtonPanel;

	[SerializeField]
	bool sceneMove;

    int map_select_no;

	public void FadeFinished()
	{
		if (sceneMove)
		{
			Application.LoadLevel("TestScene");
		}
		else
		{
            // Numbers 1 to 6 each map to one scene; 0 or any other value loads nothing.
            if (map_select_no == 1)
            {
                Application.LoadLevel("TestScene_Size13_4");
            }
            else if (map_select_no == 2)
            {
                Application.LoadLevel("TestScene_Size13_5");
            }
            else if (map_select_no == 3)
            {
                Application.LoadLevel("TestScene_Size13_6");
            }
            else if (map_select_no == 4)
            {
                Application.LoadLevel("TestScene_Size13");
            }
            else if (map_select_no == 5)
            {
                Application.LoadLevel("TestScene_Medium");
            }
            else if (map_select_no == 6)
            {
                Application.LoadLevel("TestScene_Big");
            }

		    // Application.LoadLevel takes effect after the current frame, so the panel is still
		    // re-enabled here.
		    NGUITools.SetActive(ButtonPanel,true);
		}
	}
	public void Click_StartButton()
	{
		sceneMove = true;
		TweenAlphaBase.PlayReverse();
	}
    public void Click_Start_map1()
    {
        map_select_no = 1;
        TweenAlphaBase.PlayReverse();
    }
    public void Click_Start_map2()
    {
        map_select_no = 2;
        TweenAlphaBase.PlayReverse();
    }
    public void Click_Start_map3()
    {
        map_select_no = 3;
        TweenAlphaBase.PlayReverse();
    }
    public void Click_Start_map4()
    {
        map_select_no = 4;
        TweenAlphaBase.PlayReverse();
    }
    public void Click_Start_map5()
    {
        map_select_no = 5;
        TweenAlphaBase.PlayReverse();
    }
    public void Click_Start_map6()
    {
        map_select_no = 6;
        TweenAlphaBase.PlayReverse();
    }
}
