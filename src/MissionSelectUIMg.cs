/*
 * Indexes every object tagged "Mission" by name and eases playerFlag each frame toward the button
 * for the current areaNumber and missionNumber. It also turns a buttonEvent string into a mission
 * scene load after full_block's reverse tween and a half-second wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionSelectUIMg : MonoBehaviour {

    public int areaNumber = 1;
    public int missionNumber = 1;

    public Transform playerFlag;

    public TweenAlpha full_block;

    public string buttonEvent;

    public Dictionary<string, Transform> missions;
    Transform currentMissionTrans;

	// Use this for initialization
	void Start () {
        missions = new Dictionary<string, Transform>();

        GameObject[] buttons = GameObject.FindGameObjectsWithTag("Mission");

        for (int i = 0; i<buttons.Length;i++ )
        {
            missions.Add(buttons[i].name,buttons[i].transform);
        }
	}
	
	// Update is called once per frame
	void Update () {
        PlayerFlagUpdate();
    }

    public void UISendEvent()
    {
        // buttonEvent is comma-separated: "mission,2,3" loads scene "Mission2_3", and a mission
        // event with fewer than three fields throws.
        string[] buttonAgs = buttonEvent.Split(',');
        switch (buttonAgs[0])
        {
            case "mission":
                StartCoroutine(SceneLoad("Mission" + buttonAgs[1] + "_" + buttonAgs[2]));
                break;
            default:
                print("nothing");
                break;
        }
    }

    IEnumerator SceneLoad(string name)
    {
        full_block.PlayReverse();

        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }

        yield return new WaitForSeconds(0.5f);

        Application.LoadLevel(name);
    }

    void PlayerFlagUpdate()
    {
        // Each frame the flag moves a deltaTime share of the remaining gap, so it slows as it
        // nears the button; at 60 fps it covers about 1/60 of the gap per frame. Without a button
        // named Button_mission_{area}_{mission}, the lookup throws every frame.
        playerFlag.localPosition += (
                                        missions["Button_mission_"+ areaNumber +"_"+ missionNumber].localPosition 
                                        - playerFlag.localPosition
                                   ) * Time.deltaTime;
    }
}
