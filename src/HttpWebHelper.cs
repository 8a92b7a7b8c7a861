/*
 * Lazily created singleton that posts form data with WWW and tracks one status per request kind.
 * Each Http_Send_* method builds its fields and calls POST with an act string, then marks that
 * kind RCV_WAIT. POST starts the matching coroutine, which waits for the reply and sets SUCCESS or
 * FAIL, and callers poll the Result_* properties. While a kind is RCV_WAIT, a new send of that
 * kind is dropped. checkReceipt and Http_Send_Test share one status field, so each blocks the
 * other while a request is pending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using System.Text;

public class HttpWebHelper : MonoBehaviour {
    /// <summary>
    /// Starts as READY, becomes RCV_WAIT when a send begins, and ends as SUCCESS or FAIL when its
    /// coroutine finishes.
    /// </summary>
    public enum HttpResult {
        RCV_WAIT, SUCCESS, FAIL, READY, INVALID,
    }

    string _response = null;

    private static HttpWebHelper instance = null;
    /// <summary>
    /// Reuses a scene object named "HttpWebHelper" if one exists, otherwise creates it.
    /// DontDestroyOnLoad keeps the instance, and any pending coroutines, alive across scene loads.
    /// </summary>
    public static HttpWebHelper Instance {
        get {
            if (instance == null) {
                //lets make sure the  object isnt in the hierarchy already first
                GameObject hooky = GameObject.Find("HttpWebHelper");

                //it is in the hierarchy
                if (hooky != null) {
                    instance = hooky.GetComponent<HttpWebHelper>();
                }
                else {
                    //not in the hierarchy, so build the object 
                    hooky = new GameObject("HttpWebHelper");

                    //now add the script to it. 
                    instance = hooky.AddComponent<HttpWebHelper>();
                }
                DontDestroyOnLoad(instance);
            }

            return  instance;
        }
    }

    HttpResult result_Send_Test = HttpResult.READY;
    HttpResult result_Send_Log = HttpResult.READY;
    HttpResult result_Send_Login = HttpResult.READY;
    HttpResult result_Send_Register = HttpResult.READY;
    HttpResult result_Send_PushToken = HttpResult.READY;

    public HttpResult Result_Send_Test
    {
        get
        {
            return result_Send_Test;
        }
    }
    public HttpResult Result_Send_Log
    {
        get
        {
            return result_Send_Log;
        }
    }
    public HttpResult Result_Send_Login
    {
        get
        {
            return result_Send_Login;
        }
    }
    public HttpResult Result_Send_Register
    {
        get
        {
            return result_Send_Register;
        }
    }
    public HttpResult Result_Send_PushToken
    {
        get
        {
            return result_Send_PushToken;
        }
    }

    /// <summary>
    /// Each pair in post becomes a form field, and the WWW starts sending on construction. An act
    /// with no matching case still sends, but no coroutine watches it and no status changes. The
    /// returned WWW lets the caller yield on it as well.
    /// </summary>
    public WWW POST(string url, string act, Dictionary<string, string> post) {
        Debug.Log("HttpWebHelper POST act : " + act);
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> post_arg in post) {
            form.AddField(post_arg.Key, post_arg.Value);
        }

        WWW www = new WWW(url, form);
        switch (act) {
            case "send_test":
                StartCoroutine(WairforRequest_send_test(www));
                break;

            case "send_log":
                StartCoroutine(WairforRequest_send_log(www));
                break;

            case "send_login":
                StartCoroutine(WairforRequest_send_login(www));
                break;

            case "send_register":
                StartCoroutine(WairforRequest_send_register(www));
                break;

            case "send_pushtoken":
                StartCoroutine(WairforRequest_send_pushtoken(www));
                break;
            case "send_receipt":
                StartCoroutine(WairforRequest_send_receipt(www));
                break;
        }

        return www;
    }


    /// <summary>
    /// A reply counts as a success only with no error and more than five characters of text, so a
    /// short reply such as "ok" is recorded as FAIL.
    /// </summary>
    IEnumerator WairforRequest_send_test(WWW www) {
        yield return www;
        // check for errors
        if (www.error == null && www.text.Length > 5) {
            Debug.Log("WWW send_test Ok!: " + www.text);
            Http_Rcv_Send_Test(www.text);
            result_Send_Test = HttpResult.SUCCESS;
        } else {
            Debug.Log("WWW send_testt Error: " + www.error);
            result_Send_Test = HttpResult.FAIL;
        }
    }


    IEnumerator WairforRequest_send_log(WWW www) {
        yield return www;
        // check for errors
        if (www.error == null && www.text.Length > 5) {
            Debug.Log("WWW WairforRequest_send_log Ok!: " + www.text);
            Http_Rcv_Send_Test(www.text);
            result_Send_Log = HttpResult.SUCCESS;
        } else {
            Debug.Log("WWW WairforRequest_send_log Error: " + www.error);
            result_Send_Log = HttpResult.FAIL;
        }
    }
    IEnumerator WairforRequest_send_login(WWW www) {
        yield return www;
        // check for errors
        if (www.error == null && www.text.Length > 5) {
            Debug.Log("WWW WairforRequest_send_login Ok!: " + www.text);
            Http_Rcv_Send_Test(www.text);
            result_Send_Login = HttpResult.SUCCESS;
        } else {
            Debug.Log("WWW WairforRequest_send_login Error: " + www.error);
            result_Send_Login = HttpResult.FAIL;
        }
    }
    IEnumerator WairforRequest_send_register(WWW www) {
        yield return www;
        // check for errors
        if (www.error == null && www.text.Length > 5) {
            Debug.Log("WWW WairforRequest_send_register Ok!: " + www.text);
            Http_Rcv_Send_Test(www.text);
            result_Send_Register = HttpResult.SUCCESS;
        } else {
            Debug.Log("WWW WairforRequest_send_register Error: " + www.error);
            result_Send_Register = HttpResult.FAIL;
        }
    }
    IEnumerator WairforRequest_send_pushtoken(WWW www) {
        yield return www;
        // check for errors
        if (www.error == null && www.text.Length > 5) {
            Debug.Log("WWW WairforRequest_send_pushtoken Ok!: " + www.text);
            Http_Rcv_Send_Test(www.text);
            result_Send_PushToken = HttpResult.SUCCESS;
        } else {
            Debug.Log("WWW WairforRequest_send_pushtoken Error: " + www.error);
            result_Send_PushToken = HttpResult.FAIL;
        }
    }
    /// <summary>
    /// The shared result_Send_Test status reports only whether the transport succeeded. The store
    /// manager's inapp_accept runs only when the reply's isSuccess reads "true" in any letter case
    /// and an "area_stage_manager" object exists.
    /// </summary>
    IEnumerator WairforRequest_send_receipt(WWW www) {
        yield return www;
        // check for errors
        if (www.error == null && www.text.Length > 5) {
            result_Send_Test = HttpResult.SUCCESS;
            // LitJson prints a boolean as "True", so the ToLower comparison below accepts both a
            // boolean and a string value.
            LitJson.JsonData data = StripJson(www.text);
            string result = data["isSuccess"].ToString();
            Debug.Log("WWW send_receipt Ok!: " + www.text + " " + result);


            if (result.ToLower() == "true") {
                GameObject mgr_object = GameObject.Find("area_stage_manager");
                area_stage_manager mgr = mgr_object != null ? mgr_object.GetComponent<area_stage_manager>() : null;
                if (mgr != null) {
                    mgr.inapp_accept();
                }
            }

        } else {
            Debug.Log("WWW send_receipt Error: " + www.error);
            result_Send_Test = HttpResult.FAIL;
        }
    }

    /// <summary>
    /// Keeps the text from the first '{' to the last '}' inclusive. For example, "xx{\"a\":1}yy"
    /// gives start 2 and end 8, a length of 7, which leaves {"a":1}. With no '{' in the text,
    /// IndexOf returns −1 and Substring throws.
    /// </summary>
    LitJson.JsonData StripJson(string jsonString) {
        // Get rid of the meta data
        int jsonStartIndex = jsonString.IndexOf('{');
        int jsonEndIndex = jsonString.LastIndexOf('}');
        string cleanedJsonString = jsonString.Substring(jsonStartIndex, jsonEndIndex - jsonStartIndex + 1);
        return JsonMapper.ToObject(cleanedJsonString);
    }

    /// <summary>
    /// Parses the reply only to catch errors: a parse failure is logged, and the parsed data is not
    /// kept.
    /// </summary>
    void Http_Rcv_Send_Test(string jsonString) {

        try {
            LitJson.JsonData data = StripJson(jsonString);
        } catch (Exception e) {
            Debug.Log("Http_Rcv_Send_Test parse error: " + e.Message);
        }
    }

    /// <summary>
    /// Setting RCV_WAIT after POST is safe, because the coroutine started there suspends at its
    /// first yield, so its SUCCESS or FAIL is written later.
    /// </summary>
    public void Http_Send_Test(string cd, string collection, string log) {
        if (result_Send_Test == HttpResult.RCV_WAIT) return;
        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("gameCd", cd);
        post.Add("collection", collection);
        post.Add("log", log);
        POST("http://game-api.example/bridge/api/mongo/saveCommonLog", "send_test", post);
        result_Send_Test = HttpResult.RCV_WAIT;
    }

    public void Http_Send_Log(string cd, string collection, string log) {
        if (result_Send_Log == HttpResult.RCV_WAIT) return;
        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("gameCd", cd);
        post.Add("collection", collection);
        post.Add("log", log);
        POST("http://game-api.example/bridge/api/mongo/saveCommonLog", "send_log", post);
        result_Send_Log = HttpResult.RCV_WAIT;
    }

    public void Http_Send_Login(string cd, string collection, string log) {
        if (result_Send_Login == HttpResult.RCV_WAIT) return;
        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("gameCd", cd);
        post.Add("collection", collection);
        post.Add("log", log);
        POST("http://game-api.example/bridge/api/mongo/saveCommonLog", "send_login", post);
        result_Send_Login = HttpResult.RCV_WAIT;
    }

    public void Http_Send_Register(string cd, string collection, string log) {
        if (result_Send_Register == HttpResult.RCV_WAIT) return;
        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("gameCd", cd);
        post.Add("collection", collection);
        post.Add("log", log);
        POST("http://game-api.example/bridge/api/mongo/saveCommonLog", "send_register", post);
        result_Send_Register = HttpResult.RCV_WAIT;
    }

    /// <summary>
    /// Uses a different endpoint and field set from the log sends, with its own status field.
    /// </summary>
    public void Http_Send_PushToken(string cd, string nid, string os, string token, string appStoreCd) {
        if (result_Send_PushToken == HttpResult.RCV_WAIT) return;
        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("gameCd", cd);
        post.Add("nid", nid);
        post.Add("os", os);
        post.Add("token", token);
        post.Add("appStoreCd", appStoreCd);
        POST("http://game-api.example/bridge/api/api_push/regToken", "send_pushtoken", post);
        result_Send_PushToken = HttpResult.RCV_WAIT;
    }

    /// <summary>
    /// Pending checks go through result_Send_Test, the same field Http_Send_Test uses.
    /// </summary>
    public void checkReceipt(string gameCd, string os, string product, string clientVersion, string signature, string receipt) {
        if (result_Send_Test == HttpResult.RCV_WAIT) {
            Debug.Log("checkReceipt Return");
            return;
        }

        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("gameCd", gameCd);
        post.Add("os", os);
        post.Add("product", product);
        post.Add("clientVersion", clientVersion);
        post.Add("androidSignature", signature);
        post.Add("receipt", receipt);
        POST("https://game-api.example/bridge/api/purchase/receipt/verify", "send_receipt", post);
        result_Send_Test = HttpResult.RCV_WAIT;    
    }

    /// <summary>
    /// Returns the "ID" stored in PlayerPrefs if present. Otherwise it builds language-platform-hex
    /// seconds since epochStart-hex microseconds since startup-hex random number below 1000000000,
    /// then saves it. For example, Time.time of 1.5 gives 1500000, which is written as 16E360.
    /// </summary>
    public static string GetUniqueID() {
        string key = "ID";

        var random = new System.Random();
        DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
        double timestamp = (System.DateTime.UtcNow - epochStart).TotalSeconds;

        string uniqueID = PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : Application.systemLanguage + // Language
                      "-" + Application.platform +    // Device
                      "-" + String.Format("{0:X}", Convert.ToInt32(timestamp)) +
                      "-" + String.Format("{0:X}", Convert.ToInt64(Time.time * 1000000)) +
                      "-" + String.Format("{0:X}", random.Next(1000000000));

        if(PlayerPrefs.HasKey(key)) {
            uniqueID = PlayerPrefs.GetString(key);
        } else {
            // Save flushes the new ID to disk at once, so later calls and launches return the same
            // value.
            PlayerPrefs.SetString(key, uniqueID);
            PlayerPrefs.Save();
        }

        Debug.Log("Generated Unique ID: " + uniqueID);
        return uniqueID;
    }

    /// <summary>
    /// Wraps the pairs in a single-element array of one object of string values; for example,
    /// {a:"1"} is written as [{"a":"1"}].
    /// </summary>
    public string WriterJson(Dictionary<string, string> data) {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteArrayStart();
        writer.WriteObjectStart();

        foreach (var item in data) {
            writer.WritePropertyName(item.Key);
            writer.Write(item.Value);
        }
        writer.WriteObjectEnd();
        writer.WriteArrayEnd();

        return sb.ToString();
    }
}
