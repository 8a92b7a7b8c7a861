/*
 * Sends login logs to a server and moves on from the start screen when the server agrees.
 * UserLogin posts a form-encoded body whose log field is a JSON object with the name and a local
 * timestamp. When the reply's isSuccess is true, it marks the user as logged in, stores the id,
 * fades the start UI and starts that UI's nextScene. Otherwise it shows a failure popup. The start
 * UI reference is looked up in Start, so it must run before UserLogin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;


public class ClientLog : MonoBehaviour
{
    //서버 로그 보낼 url
    public string url;
    //user 식별용
    public string userNick;

    /// <summary>
    /// Found only in the new_start scene; in any other scene it stays null, so UserLogin's reply
    /// handling needs that scene.
    /// </summary>
    private pnb_new_start_ui ui;

	// Use this for initialization
	void Start ()
	{
        if (Application.loadedLevelName == "new_start")
        {
            ui = GameObject.Find("UI Root").GetComponent<pnb_new_start_ui>();
        }
	}
	
    /// <summary>
    /// Sends a GET to url and logs the reply, then posts a fixed test log entry and prints the
    /// isSuccess and msg fields of the JSON reply.
    /// </summary>
    IEnumerator test01()
    {
        HTTP.Request theRequest = new HTTP.Request("GET", url);
        yield return theRequest.Send();
        if (theRequest.exception == null)
        {
            Debug.Log(theRequest.response.status);
            Debug.Log(theRequest.response.Text);
        }
        else
        {
            Debug.LogError(theRequest.exception);
        }
        HTTP.Request request = new HTTP.Request("POST", url);
        Dictionary<string, object> testData = new Dictionary<string, object>();
        testData.Add("nickname", "tester");
        testData.Add("type", "login");
        string data = "gameCd=PNB";
        data += "&collection=test_collection";
        data += "&log=" + HTTP.JsonSerializer.Encode(testData);

        request.headers.Add("Content-Type", "application/x-www-form-urlencoded; charset=UTF-8");
        request.Bytes = System.Text.Encoding.UTF8.GetBytes(data);
        
        yield return request.Send();

        if (request.exception == null)
        {
            Debug.Log(request.response.status);
            Debug.Log(request.response.Text);

            var test = JsonReader.Deserialize<Dictionary<string, object>>(request.response.Text);

            print(test["isSuccess"]);
            print(test["msg"]);
        }
        else
        {
            Debug.LogError(request.exception);
        }
    }

    public IEnumerator ClientLogin()
    {
        yield return null;
    }

    /// <summary>
    /// Coroutine that posts the login entry and reacts to the reply; it waits one frame before
    /// building the request.
    /// </summary>
    public IEnumerator UserLogin(string nick)
    {
        yield return null;

        // 로그인시 서버로 이름과 시간을 전달해 로그를 남긴다
        HTTP.Request new_request = new HTTP.Request("POST", url);
        Dictionary<string, object> loginData = new Dictionary<string, object>();
        
        loginData.Add("name", nick);
        // Fields are not zero-padded, so 9:05:03 is written as 9:5:3.
        loginData.Add("login_time", System.DateTime.Now.Year.ToString() + "." + System.DateTime.Now.Month.ToString() + "." + System.DateTime.Now.Day.ToString() + " " +
            System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString());

        string data = "gameCd=PNB";
        data += "&collection=test_collection";
        // The body is plain key=value pairs joined by '&', with the JSON log appended as it is.
        data += "&log=" + HTTP.JsonSerializer.Encode(loginData);

        new_request.headers.Add("Content-Type", "application/x-www-form-urlencoded; charset=UTF-8");
        new_request.Bytes = System.Text.Encoding.UTF8.GetBytes(data);

        yield return new_request.Send();

        if (new_request.exception == null)
        {
            var get_data = JsonReader.Deserialize<Dictionary<string, object>>(new_request.response.Text);
            // http 연결을 성공했다면 계속 진행
            if ((bool)get_data["isSuccess"])
            {
                print("isSuccess : " + get_data["isSuccess"]);
                
                GlobalData2.userLogin = true;
                // The stored name and userid come from the UI input field, not from the nick
                // parameter sent to the server.
                GameLogMgr.name = ui.id_input.value;

                PlayerPrefs.SetString("userid", ui.id_input.value);

                ui.block_alpha.delay = 0;
                ui.block_alpha.PlayReverse();
                StartCoroutine(ui.nextScene());
            }                
            else
            {
                ui.popup_on("서버 연결에 실패하였습니다.");
            }
            
        }
        // 서버에 연결하지 못한 경우 
        else
        {
            Debug.LogError(new_request.exception);

            ui.popup_on("서버 연결에 실패하였습니다.");

        }

    }

    public IEnumerator ClientResult(Dictionary<string, object> data)
    {
        yield return null;
    }

    public IEnumerator ClientClick(Dictionary<string, object> data)
    {
        yield return null;
    }
}
