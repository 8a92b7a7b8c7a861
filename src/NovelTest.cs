using UnityEngine;
using System.Collections;

public class NovelTest : MonoBehaviour {
	VisualNovelInterpreter interpreter;

	// Use this for initialization
	void Start () 
    {
        // Throws unless a root object VisualNovelSystem carries the interpreter.
        interpreter = GameObject.Find("/VisualNovelSystem").GetComponent<VisualNovelInterpreter>();
        interpreter.Load(Resources.Load("Script") as TextAsset);
        interpreter.StartScript();
        StartCoroutine(WaitForEnd());
	}

    /// <summary>
    /// Polls each frame until the script stops, then marks the story seen and goes on to the loading.
    /// </summary>
    IEnumerator WaitForEnd()
    {
        while (interpreter.Running)
            yield return new WaitForEndOfFrame();
        Debug.Log("끝!");
        ES2.Save<bool>(true, "storyView");
        Application.LoadLevel("LoadingScene");
    }
}
