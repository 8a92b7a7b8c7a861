/*
 * Start menu that pulses the background alpha and leads from the start panel to character
 * selection. CharacterSelect stores the chosen character as 1, 2 or 3 under CharacterInfo, using 1
 * for any unknown label, and then loads the stage select scene.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{

	public	UISprite	BgColor;
	public	float		fAlpha;
	
	public	float		TimeCheck;
	public	bool		AlphaSwitch;
	
	public	GameObject	CharacterPanel;
	public	GameObject	StartPanel;
	
	public	UILabel		SelectLabel;
	
	// Use this for initialization
	void Start ()
	{
		fAlpha = 1f;
		AlphaSwitch = true;
	}

	public void Click_StartButton()
	{
		NGUITools.SetActive(StartPanel, false);
		NGUITools.SetActive(CharacterPanel, true);
	}

	public void CharacterSelect()
	{
		switch(SelectLabel.text)
		{
		case "Angel":
			PlayerPrefs.SetInt("CharacterInfo", 1);
			break;
		case "Exorcist":
			PlayerPrefs.SetInt("CharacterInfo", 2);
			break;
		case "Reaper":
			PlayerPrefs.SetInt("CharacterInfo", 3);
			break;
		default:
			PlayerPrefs.SetInt("CharacterInfo", 1);
			break;
		}
		
		Application.LoadLevel("02 Stage_select");
	}
	// Update is called once per frame
	void Update ()
	{
		// Steps every 0.05 s. Alpha falls by 0.1 to 0 in about half a second, then rises by 0.05
		// back to 1 in about a second, and repeats.
		if(TimeCheck < Time.timeSinceLevelLoad)
		{
			TimeCheck = Time.timeSinceLevelLoad + 0.05f;
			if (AlphaSwitch == true)
			{
				fAlpha-=0.1f;
				
				if(fAlpha < 0f)
				{
					fAlpha = 0f;
					AlphaSwitch = false;
				}
			}
			else
			{
				fAlpha += 0.05f;
				
				if(fAlpha > 1f)
				{
					fAlpha = 1f;
					AlphaSwitch = true;
				}
			}
		}
		BgColor.color = new Color(BgColor.color.r,BgColor.color.g,BgColor.color.b,fAlpha);
	}
}
