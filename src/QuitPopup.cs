using UnityEngine;

public class QuitPopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClilckExitBtn()
	{
		Application.Quit();
	}

	public void OnClilckCancleBtn()
	{
		// Destroy is deferred to the end of the frame, so the PlayerPrefs write below still runs.
		Destroy(gameObject);
		PlayerPrefs.SetInt("break", 0);
	}
}
