/*
 * Holds a mission record type and a loader that reads a text asset under "MissionDatas/mission"
 * plus the given name and prints it character by character.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataMgr : MonoBehaviour 
{
	public struct MissionData
	{	
		public int areaNumber;
		public int stageNumber;

	}

	private Dictionary<int,MissionData> missionDatas;



	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void LoadMissionData(string name)
	{
		missionDatas = new Dictionary<int, MissionData>();

		MissionData data = new MissionData();


		// For name "1" the path is "MissionDatas/mission1"; Resources.Load returns null when no
		// asset is at that path.
		TextAsset asset = Resources.Load("MissionDatas/mission"+name) as TextAsset;

		string fileText = asset.text;
		for (int i = 0; i < fileText.Length; i++) {
			print (fileText[i]);
				
			}
	}
}
