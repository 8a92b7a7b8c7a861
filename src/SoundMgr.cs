/*
 * Loads every AudioClip under the Resources folder "sound" into a table keyed by name, then plays
 * effects round-robin over ten sources, background music looped on one source and voice clips on
 * another. Volumes are kept in the ES2 keys MusicVol and SoundVol, which default to 1 on first
 * run. The object survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundMgr : MonoBehaviour
{
	public AudioSource[] targetAudios;
	public AudioSource targetBGMAudio;
	public AudioSource targetHumanAudio;
	
	/// <summary>
	/// The index of the next effect source, cycling from 0 to 9.
	/// </summary>
	int targetAudioSourceCount;
	
	public struct AudioData
	{
		public string name;
		public string filepath;
		public AudioClip audioClip;
	};
	
	/// <summary>
	/// Add throws if two clips share a name.
	/// </summary>
	Dictionary<string,AudioData> AudioDatas = new Dictionary<string, AudioData>();

	string _humanSound = string.Empty;
	string humanSound = string.Empty;

	string nextBgm = string.Empty;
	bool bgmChanging;

	void Awake ()
	{
		InitData();
	}

	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void Update ()
	{
	}
	
	public void InitData()
	{
		LoadSound("sound");
		targetAudioSourceCount = 0 ;
		
		if (!ES2.Exists("MusicVol"))
		{
			ES2.Save(1,"MusicVol");
		}
		
		if (!ES2.Exists("SoundVol"))
		{
			ES2.Save(1,"SoundVol");
		}
		
		// Both volumes are read as int, so only whole values such as 0 or 1 arrive here.
		SetMusicVol(ES2.Load<int>("MusicVol"));
		SetSoundvol(ES2.Load<int>("SoundVol"));
		
	}
	
	void LoadSound(string path)
	{
		var mp3s = Resources.LoadAll(path,typeof(AudioClip));
		
		foreach (var clip in mp3s)
		{
			var nowclip = clip as AudioClip;
			var varAudioData = new AudioData();
			varAudioData.name = nowclip.name;
			varAudioData.filepath = path + "/" + nowclip.name;
			varAudioData.audioClip = nowclip;
			AudioDatas.Add(nowclip.name,varAudioData);
		}

		
	}

	public void PlaySound(string name)
	{
		if (name == string.Empty)
			return;
		
		AudioData varAudioData;

		if (AudioDatas.TryGetValue(name,out varAudioData))
		{
			// The tenth call after this one reuses the same source and cuts off its clip. An
			// unknown name returns before the index advances.
			targetAudios[targetAudioSourceCount].Stop();
			targetAudios[targetAudioSourceCount].GetComponent<AudioSource>().clip = varAudioData.audioClip;
			targetAudios[targetAudioSourceCount].Play();
		}
		else
		{
			return;
		}

		
		if (targetAudioSourceCount < 9)
		{
			targetAudioSourceCount++;
		}
		else
		{
			targetAudioSourceCount = 0;
		}

	}
	
	public void PlayBGM(string name)
	{
		AudioData varAudioData;
		
		if (AudioDatas.TryGetValue(name,out varAudioData))
		{
			targetBGMAudio.Stop();
			targetBGMAudio.clip = varAudioData.audioClip;
			targetBGMAudio.loop = true;
			targetBGMAudio.Play();
		}
		else
		{
			Debug.Log("BGM Sound failed!!");
			return;
		}
	}
	
	public void PlayHumanSound(string name)
	{
		// Play sound only human
		if (targetHumanAudio.isPlaying ||
			(_humanSound == name && name != "human_reload" && name != "human_criticalhit" && name != "human_headshot"))
			return;

		AudioData varAudioData;

		if (AudioDatas.TryGetValue(name,out varAudioData))
		{
			targetHumanAudio.Stop();
			targetHumanAudio.clip = varAudioData.audioClip;
			targetHumanAudio.Play();
		}
		else
		{
			Debug.Log("BGM Sound failed!!");
		}

		// This is recorded even when the lookup fails.
		_humanSound = name;
	}

	public void SetMusicVol(float val)
	{
		targetBGMAudio.volume = val;
	}
	
	public void SetSoundvol(float val)
	{
		// This touches sources 0 to 9, so targetAudios must hold at least ten.
		for (int i=0; i < 10 ; i++)
		{
			targetAudios[i].volume = val;
		}
	}

}
