/*
 * Plays full_block's alpha tween in reverse, then after half a second loads a scene chosen by a
 * short key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LobbyUIMgr2 : MonoBehaviour {

    public TweenAlpha full_block;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnClickAreaButton()
    {
        print("enter");
    }

    /// <summary>
    /// Works only when started as a coroutine. WaitForSeconds counts scaled time, so timeScale goes
    /// back to 1, or a paused game would never reach the load. Unknown keys load select_character.
    /// </summary>
    public IEnumerator SceneLoad(string name)
    {
        full_block.PlayReverse();

        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }

        yield return new WaitForSeconds(0.5f);

        switch (name)
        {
            case "stage" :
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
}
