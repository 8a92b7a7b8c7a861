/*
 * Drives the in-game HUD through its flow: fade-in, a Ready then Start message, play, pause and
 * the result screen. Awake restores the saved option toggles. FixedUpdate runs the step for the
 * current InGameUIState and refreshes the map-percent labels and stars whenever
 * SystemMgr.map_percent changes. Click handlers mostly set flags that FixedUpdate, FadeInEnd,
 * Result_Finished and Update_OptionAlpha act on later, so a pause waits for the next fixed step
 * and a scene change waits for the fade to end. Options are stored in PlayerPrefs as 1 for on or
 * mode 1, and 2 for off or mode 2.
 */
using UnityEngine;

public class InGameUIMg : MonoBehaviour
{
	/// <summary>
	/// In fade and puase, FixedUpdate does nothing, so the screen waits there for a callback or a
	/// click.
	/// </summary>
	public enum InGameUIState
	{
		fade,
		startMessage,
		inGame,
		puase,
		resut
	}
	/// <summary>
	/// Only ready and start are acted on, in _Process_SrartMessage.
	/// </summary>
	public enum MessageState
	{
		none,
		ready,
		start,
		gameover,
		result
	}

	[SerializeField]
	UILabel				Label_Message;
	[SerializeField]
	EnemyMG				EnemyMg;
    [SerializeField]
    BulletMG            BulletMG;
	[SerializeField]
	CharacterMG			CharacterMg;

	//panel
	[SerializeField]
	GameObject			FadePanel;
	[SerializeField]
	GameObject			InGameUIPanel;
	[SerializeField]
	GameObject			ResultPanel;
	[SerializeField]
	GameObject			OptionPanel;

	//인게임 구조체 포인터
	[SerializeField]
	InGameUIState			myInGameUIState;
	[SerializeField]
	MessageState			myMessageState;

	/// <summary>
	/// Timer for the Ready and Start messages, set up in FadeInEnd.
	/// </summary>
	DuTimeCheck			MessageTime;

	/// <summary>
	/// Time.timeScale saved by _Pause_On and restored by Click_PauseOff.
	/// </summary>
	float					before_timeScale;
	/// <summary>
	/// Set by Click_PauseOn and cleared by _Pause_On on the next inGame fixed step.
	/// </summary>
	[SerializeField]
	bool					pause_On;
	/// <summary>
	/// Set by Click_PauseOff and cleared by Update_OptionAlpha once it swaps the panels back.
	/// </summary>
	[SerializeField]
	bool					pause_Off;

	[SerializeField]
	TweenAlpha				OptionAlpha;
	[SerializeField]
	TweenAlpha				ResultAlpha;
	[SerializeField]
	TweenAlpha				FadeAlpha;
	/// <summary>
	/// Loaded from PlayerPrefs in Awake: 1 means on or control mode 1, and 2 means off or mode 2.
	/// </summary>
	public int				control_check = 1;
	public int				startslow_check = 1;
	public int				speedup_check = 1;
	public int				safetyzone_check = 1;
	public UISlider			hp_slider;
	public UISprite			hp_gage;
	public UISlider			per_slider;  //percent
	/// <summary>
	/// hp_view is the shown health and eases toward hp_real. Both use a 0 to 100 scale, which the
	/// slider divides by 100.
	/// </summary>
	public float			hp_view;
	public float			hp_real;


	[SerializeField]
	UILabel					Result_Label;

	bool					exit_on;
	bool					replay_on;
	/// <summary>
	/// 1 reloads this level and -1 goes to the start scene; FadeInEnd reads it after the fade-out.
	/// </summary>
	int						selectResult;

	/// <summary>
	/// FadeIn stays true until the first FadeInEnd. FadeOut and ResultOut mark the two steps of
	/// leaving the result screen.
	/// </summary>
	bool					FadeIn;
	bool					FadeOut;
	bool					ResultOut;

	public UILabel			control_label;
	public UILabel			startslow_label;
	public UILabel			speedup_label;
	public UILabel			safetyzone_label;
	public UILabel			playerSpeed_label;

	public GameSystemMgr SystemMgr;

	/// <summary>
	/// Last map percent shown. It is compared with SystemMgr.map_percent each fixed step, so the
	/// labels change only when the value does.
	/// </summary>
	float					target_percent;					// 타겟 퍼센트

	public UILabel			percent_ui_01;
	public UILabel			percent_ui_02;

	public UISprite			star_ui_01;
	public UISprite			star_ui_02;

	void	Awake()
	{
		FadeIn = true;

		// The HP bar starts empty and fills toward 100 through _Update_HpView.
		hp_view = 0f;
		hp_real = 100f;

		MessageTime = new DuTimeCheck();

		control_check = PlayerPrefs.GetInt("control_check");
		startslow_check = PlayerPrefs.GetInt("startslow_check");
		speedup_check = PlayerPrefs.GetInt("speedup_check");
		safetyzone_check = PlayerPrefs.GetInt("AttackGrid");
		playerSpeed_label.text = SystemMgr.moveSpeed.ToString();

		// A speed of 0 means none was stored, so 3.5 is saved, applied and shown.
		if (SystemMgr.moveSpeed == 0f)
		{
			PlayerPrefs.SetFloat("playerspeed_check", 3.5f);
			SystemMgr.moveSpeed = 3.5f;
			playerSpeed_label.text = "3.5";
		}

		// Stored value 2 shows mode 2. Any value other than 0, 1 or 2 shows "3".
		// On a first run each option below is stored and taken as 1.
		if (control_check == 0)
		{
			//0이 2,1이 1. 최초에는 1. 그래서 0인경우가 없을것이지만 이에 대비.
			PlayerPrefs.SetInt("control_check", control_check = 1);
			control_label.text = "1";
		}
		else if (control_check == 1)
		{
			control_label.text = "1";
		}
		else if (control_check == 2)
		{
			control_label.text = "2";
		}
		else
		{
			control_label.text = "3";
		}
		
		if (startslow_check == 0) //on이 패러미터는 1이고off가 2이다. 최초에는 1입니다.역시 0인경우가 없겠지만 이에 대비.
		{
			PlayerPrefs.SetInt("startslow_check", startslow_check = 1);
			startslow_label.text = "ON";
			SystemMgr.isSlowTimeMode = true;
		}
		else if (startslow_check == 1)
		{
			startslow_label.text = "ON";
			SystemMgr.isSlowTimeMode = true;
		}
		else
		{
			startslow_label.text = "OFF";
			SystemMgr.isSlowTimeMode = false;
		}
		
		// Only the OFF branch sets isSpeedUpMode; ON leaves SystemMgr's value as it is.
		if (speedup_check == 0) //on이 패러미터는 1이고off가 2이다. 최초에는 1입니다.역시 0인경우가 없겠지만 이에 대비.
		{
			PlayerPrefs.SetInt("speedup_check", speedup_check = 1);
			speedup_label.text = "ON";
		}
		else if (speedup_check == 1)
		{
			speedup_label.text = "ON";
		}
		else
		{
			speedup_label.text = "OFF";
			SystemMgr.isSpeedUpMode = false;
		}
		
		if (safetyzone_check == 0) //on이 패러미터는 1이고off가 2이다. 최초에는 1입니다.역시 0인경우가 없겠지만 이에 대비.
		{
			PlayerPrefs.SetInt("AttackGrid", safetyzone_check = 1);
			safetyzone_label.text = "ON";
			// All three branches refresh both managers, so they are updated whether the setting is
			// on or off.
			EnemyMg.Update_attackGridState();
            BulletMG.Update_attackGridState();
		}
		else if (safetyzone_check == 1)
		{
			safetyzone_label.text = "ON";
			EnemyMg.Update_attackGridState();
            BulletMG.Update_attackGridState();
		}
		else
		{
			safetyzone_label.text = "OFF";
			EnemyMg.Update_attackGridState();
            BulletMG.Update_attackGridState();
		}


		// Input starts in mode -1 and switches to the saved control mode only when the Start
		// message ends.
		SystemMgr.SetInputMode(-1);
	}

	// Update is called once per frame
	public void FixedUpdate()
	{
		// The HP bar also animates during the Ready and Start messages; the percent slider updates
		// only in inGame.
		switch(myInGameUIState)
		{
		case InGameUIState.fade:
			
			break;
		case InGameUIState.startMessage:
			_Update_HpView();
			_Process_SrartMessage();
			break;
		case InGameUIState.inGame:
			_Process_InGameUI();
			break;
		case InGameUIState.resut:
			_Process_Result();
			break;
		case InGameUIState.puase:
			break;
		}

		//퍼센트 이미지 처리
		if(target_percent != SystemMgr.map_percent)
		{
			target_percent	= SystemMgr.map_percent;
			percent_ui_01.text = (int)target_percent + "%";
			percent_ui_02.text = (int)target_percent + "%";

			if(target_percent >= 90f)
				star_ui_02.spriteName = "star_on";
			if(target_percent >= 80f)
				star_ui_01.spriteName = "star_on";
		}
        
	}
	void _Update_HpView()
	{
		if(hp_view != hp_real)
		{
			// Moves 5% of the remaining gap each fixed step, e.g. 0 toward 100 gives 5, then 9.75.
			// Within 0.2 it snaps to hp_real, so the update stops.
			hp_view = Mathf.Lerp(hp_view, hp_real, 0.05f);
			
			if(hp_view > hp_real)
			{
				if (hp_view - hp_real <= 0.2f)
					hp_view = hp_real;
			}
			else
			{
				if (hp_real - hp_view <= 0.2f)
					hp_view = hp_real;
			}
			hp_slider.value = hp_view * 0.01f;
		}
	}
	void _Update_PerView()
	{
		per_slider.value = target_percent * 0.01f;
	}

	void	_Process_InGameUI()
	{
		if(pause_On)
		{
			_Pause_On();
		}
		_Update_HpView();
		_Update_PerView();
	}
	void	_Process_SrartMessage()
	{
		switch(myMessageState)
		{
		case MessageState.ready:
			// After the Ready wait, the message becomes Start and Update_TimeCheck is called again
			// for the second wait.
			if(MessageTime.TimeCheck())
			{
				myMessageState = MessageState.start;
				MessageTime.Update_TimeCheck();
				Update_Message("Start");
			}
			break;
		case MessageState.start:
			// When the Start wait passes, play begins: the message is cleared, enemies start and
			// input moves from -1 to the saved control mode.
			if(MessageTime.TimeCheck())
			{
				myInGameUIState = InGameUIState.inGame;
				Update_Message(string.Empty);
				EnemyMg.StartGame();
				SystemMgr.SetInputMode(PlayerPrefs.GetInt("control_check"));
			}
			break;
		}
	}
	void	_Process_Result()
	{
		// Clearing both click flags makes the reverse tween start only once. ResultOut tells
		// Result_Finished that this fade is a request to leave.
		if(replay_on || exit_on)
		{
			replay_on = false;
			exit_on = false;
			ResultOut = true;
			ResultAlpha.PlayReverse();
		}
	}
	void	_Pause_On()
	{
		// Saves the current scale before freezing it. FixedUpdate does not run while timeScale is
		// 0, so Click_PauseOff restores time directly.
		before_timeScale = Time.timeScale;
		Switch_OptionPanel(true);
		Switch_InGameUIPanel(false);
		
		Time.timeScale = 0f;
		OptionAlpha.PlayForward();
		pause_On = false;
	}

	/// <summary>
	/// Only sets the target; the bar catches up gradually in _Update_HpView.
	/// </summary>
	public void Update_Hp(float _hp)
	{
		hp_real	= _hp;
	}
	public void Result_Finished()
	{
		// Acts only after _Process_Result asked to leave. It hides the result panel and fades the
		// screen out with FadeOut set, so the next FadeInEnd loads a scene.
		if (ResultOut == true)
		{
			ResultOut = false;
			FadeOut = true;
			Switch_ResultPanel(false);
			Switch_FadePanel(true);
			FadeAlpha.PlayReverse();
		}
	}
	/// <summary>
	/// true restores the saved control mode; false sets the -1 mode used before play starts.
	/// </summary>
	public void Update_InputButton(bool _check)
	{
		if(_check == true)
		{
			SystemMgr.SetInputMode(PlayerPrefs.GetInt("control_check"));
		}
		else
		{
			SystemMgr.SetInputMode(-1);
		}
	}
	/// <summary>
	/// After this switch to the result state, FixedUpdate waits in _Process_Result for a replay or
	/// exit click.
	/// </summary>
	public void Update_Result(bool clear)
	{
		if(clear == true)
		{
			Result_Label.text = "Stage Clear";
		}
		else
		{
			Result_Label.text = "Game Over";
		}
		
		myInGameUIState = InGameUIState.resut;
		Switch_ResultPanel(true);
		Switch_InGameUIPanel(false);
	}
	public void Update_OptionAlpha()
	{
		// Panels swap back only when Click_PauseOff has set pause_Off. The flag is then cleared,
		// so a second call does nothing.
		if(pause_Off)
		{
			Switch_OptionPanel(false);
			Switch_InGameUIPanel(true);
			pause_Off = false;
		}
	}
	public void FadeInEnd()
	{
		// The first call ends the opening fade: it shows Ready and starts MessageTime with a count
		// of 1. A later call after Result_Finished loads a scene; a selectResult of 0 loads
		// nothing.
		if(FadeIn)
		{
			FadeIn = false;
			myInGameUIState = InGameUIState.startMessage;
			myMessageState = MessageState.ready;
			Update_Message("Ready");
			Switch_FadePanel(false);
			Switch_InGameUIPanel(true);
			MessageTime.Set_timeCheck(0f);
			MessageTime.Set_timeCount(1f);
			MessageTime.Update_TimeCheck();
		}
		else if(FadeOut)
		{
			if(selectResult == 1)
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
			else if(selectResult == -1)
			{
				Application.LoadLevel("01 start");
			}
		}
	}
	public void Click_RePlayOn()
	{
		replay_on = true;
		selectResult = 1;
	}
	public void Click_ExitOn()
	{
		exit_on = true;
		selectResult = -1;
	}

	public void Click_PauseOn()
	{
		pause_On = true;
	}

	public void Click_PauseOff()
	{
		pause_Off = true;
		Time.timeScale = before_timeScale;
		OptionAlpha.PlayReverse();
		SystemMgr.SetSpeedValue((float)System.Convert.ToDouble(playerSpeed_label.text));
		PlayerPrefs.SetFloat("playerspeed_check", (float)System.Convert.ToDouble(playerSpeed_label.text));
	}

	public	void	Update_Message(string _text)
	{
		Label_Message.text = _text;
	}

	public	void	Switch_FadePanel(bool _switch)
	{
		NGUITools.SetActive(FadePanel, _switch);
	}
	public	void	Switch_InGameUIPanel(bool _switch)
	{
		NGUITools.SetActive(InGameUIPanel, _switch);
	}
	public	void	Switch_OptionPanel(bool _switch)
	{
		NGUITools.SetActive(OptionPanel, _switch);
	}
	public	void	Switch_ResultPanel(bool _switch)
	{
		NGUITools.SetActive(ResultPanel, _switch);
	}
	/// <summary>
	/// Toggles between modes 1 and 2; any other stored value, such as 3, goes to 1. Input switches
	/// at once, even while paused.
	/// </summary>
	public	void	click_control()
	{
		if(control_check == 1)
		{
			PlayerPrefs.SetInt("control_check", 2);
			control_label.text = "2";
			control_check = 2;
			SystemMgr.SetInputMode(2);
		}
		else
		{
			PlayerPrefs.SetInt("control_check", 1);
			control_label.text = "1";
			control_check = 1;
			SystemMgr.SetInputMode(1);
		}
	}
	public	void	click_startslow()
	{
		// Any value other than 1 turns slow start back on.
		if(startslow_check == 1)
		{
			PlayerPrefs.SetInt("startslow_check", 2);
			startslow_label.text = "OFF";
			startslow_check = 2;
			SystemMgr.isSlowTimeMode = false;
		}
		else
		{
			PlayerPrefs.SetInt("startslow_check", 1);
			startslow_label.text = "ON";
			startslow_check = 1;
			SystemMgr.isSlowTimeMode = true;
		}
	}
	public	void	click_safetyzone()
	{
		if(safetyzone_check == 1)
		{
			// The AttackGrid preference is written before either manager's Update_attackGridState
			// is called.
			PlayerPrefs.SetInt("AttackGrid", 2);
			safetyzone_label.text = "OFF";
			safetyzone_check = 2;
			EnemyMg.Update_attackGridState();
            BulletMG.Update_attackGridState();
		}
		else
		{
			PlayerPrefs.SetInt("AttackGrid", 1);
			safetyzone_label.text = "ON";
			safetyzone_check = 1;
			EnemyMg.Update_attackGridState();
            BulletMG.Update_attackGridState();
		}
	}
	
	public	void	click_exit()
	{
		Application.LoadLevel("stage_select");
	}
	
	/// <summary>
	/// Turning speed-up back on only stores 1 and relabels; isSpeedUpMode is changed only when
	/// turning it off.
	/// </summary>
	public	void	click_speedup()
	{
		if(speedup_check == 1)
		{
			PlayerPrefs.SetInt("speedup_check", 2);
			speedup_label.text = "OFF";
			speedup_check = 2;
			SystemMgr.isSpeedUpMode = false;
		}
		else
		{
			PlayerPrefs.SetInt("speedup_check", 1);
			speedup_label.text = "ON";
			speedup_check = 1;
		}
	}
}
