/*
 * Reads device locale strings through a Java plugin class and exposes a push device token. Awake
 * binds the plugin class, Start calls a series of its static string functions and keeps only the
 * "javaGetString" result in GlobalData2.language, then caches the current Unity player activity.
 * GetPushDeviceToken needs that activity, so it returns null until Start has run.
 */
using UnityEngine;

public class AndroidManager : MonoBehaviour
{
	private static AndroidManager _instance;
	
	private AndroidJavaObject playerActivityContext;
	private AndroidJavaClass jc;


	public static AndroidManager GetInstance()
	{
		if (_instance == null) 
		{
			// AddComponent on a new active GameObject runs Awake at once, so an instance returned
			// from here already has jc bound.
			_instance = new GameObject("AndroidManager").AddComponent<AndroidManager>();   
		}
		return _instance; 
	}
	
	void Awake()
	{
		jc = new AndroidJavaClass("com.lingo.plugin.Test");
	}

	// Use this for initialization
	void Start ()
	{
	   GetInstance().CallJavaFunc("javaGetLanguage");   
	   GetInstance().CallJavaFunc("javaGetISO3Language");   
	   GetInstance().CallJavaFunc("javaGetCountry");   
	   GetInstance().CallJavaFunc("javaGetISO3Country");   
	   GetInstance().CallJavaFunc("javaGetDisplayCountry");   
	   GetInstance().CallJavaFunc("javaGetDisplayName");
       // Only this result is kept; the other calls in Start are used just for their log output.
       GlobalData2.language = GetInstance().CallJavaFunc("javaGetString");   
	   GetInstance().CallJavaFunc("javaGetDisplayLanguage");     
		
		// This local jc hides the field, so the field keeps pointing at the plugin class.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		playerActivityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");	
	}

	public string CallJavaFunc(string strFuncName)
	{		
		string strResult = null;
		if(jc == null) return null;
      
		// Every plugin function gets the same fixed string argument and must return a string.
		strResult = jc.CallStatic<string> (strFuncName, "This device Language: ");
        Debug.Log("Get Language ISO639-2 : " + strResult);
		return strResult;
	}

	
    public string GetPushDeviceToken()
	{
		if(playerActivityContext == null)
			return null;
		
		return jc.CallStatic<string> ("getDeviceToken", playerActivityContext);
    }
}
