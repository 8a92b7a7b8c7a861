// The start's builders for the parts every scene shares: the sound manager prefab and the options panel.
using UnityEngine;

public static partial class Scenes
{
	// The clips the game plays by name (audio is not shipped: blank clips under those names).
	static readonly string[] soundNames = {
		"2_BGM_Lobby", "3_Button", "4_SceneChange", "5_GetCharacter", "6_Popup", "7_PlayerComing", "8_PlayerDie",
		"11_ScoreEffect", "12_GetItem", "13_GetStar", "14_Explosion", "16_Warning", "17_SkillOn", "18_Gameover",
		"22_MissionPopup", "23_LifeWarning", "24_BossDie", "25_MissionClear", "28_BombWarning", "33_BossEffect_1" };

	static void RegisterSounds()
	{
		foreach (string name in soundNames)
		{
			string clipName = name;
			Resources.Register("sound/" + clipName, () => new AudioClip { name = clipName });
		}
		Resources.Register("sound/SoundMgr", SoundMgrPrefab);
	}

	// The sound manager prefab the title and options instantiate: ten effect sources, the music and the voice.
	static GameObject SoundMgrPrefab()
	{
		return Engine.Asset(() =>
		{
			SoundMgr sound = new GameObject("SoundMgr").AddComponent<SoundMgr>();
			sound.targetAudios = new AudioSource[10];
			for (int i = 0; i < 10; i++)
				sound.targetAudios[i] = Child<AudioSource>(sound.transform, "effect" + i);
			sound.targetBGMAudio = Child<AudioSource>(sound.transform, "bgm");
			sound.targetHumanAudio = Child<AudioSource>(sound.transform, "voice");
			return sound.gameObject;
		});
	}

	// The options panel: a bar (a tap calls its toggle), a knob and on/off labels for music, sound and vibration.
	public static pnb_option OptionPanel(Transform parent)
	{
		pnb_option option = Child<pnb_option>(parent, "option");
		string[] names = { "music", "sound", "vibration" };
		option.button_bar_img = new UIButton[3];
		option.button_bar_sprite = new UISprite[3];
		option.button_cross = new nui_tween3_cross[3];
		option.button_trans = new Transform[3];
		option.button_on = new UILabel[3];
		option.button_off = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			option.button_bar_sprite[i] = Child<UISprite>(option.transform, names[i] + "_bar");
			option.button_bar_img[i] = option.button_bar_sprite[i].gameObject.AddComponent<UIButton>();
			option.button_bar_img[i].onClick.Add(new EventDelegate(option, names[i] + "_button"));
			option.button_bar_sprite[i].gameObject.AddComponent<BoxCollider>();
			option.button_cross[i] = option.button_bar_sprite[i].gameObject.AddComponent<nui_tween3_cross>();
			option.button_cross[i].tween3 = new nui_tween3_exchanger[0];
			option.button_trans[i] = Child<UISprite>(option.button_bar_sprite[i].transform, "knob").transform;
			option.button_on[i] = Child<UILabel>(option.button_bar_sprite[i].transform, "on");
			option.button_off[i] = Child<UILabel>(option.button_bar_sprite[i].transform, "off");
		}
		return option;
	}
}
