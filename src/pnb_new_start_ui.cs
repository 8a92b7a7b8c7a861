using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;

using Prime31;

public class pnb_new_start_ui : MonoBehaviour {

    public ClientLog clientLog;
    public SoundMgr soundMgr;

    public bool testkey;

    public string now_mode = "none";

    public Transform[] my_particle;
    public Transform eff_target;

    public bool start_ready;
    public bool start_work;
    public bool no_internet;
    public nui_tween3_exchanger start_exchange;
    public nui_tween3_exchanger exit_exchange;

    public GameObject exit_obj;

    public TweenAlpha block_alpha;
    public BoxCollider button_box;
    public TweenAlpha popup_alpha;
    public TweenScale popup_scale;
    public UILabel popup_label;
    public BoxCollider popup_box;
    public UIInput id_input;
    public UIInput pass_input;


    public GameObject id_pass_obj;

    NetworkReachability beforeNetworkState;
    bool networkStateChecked;
    public ClientLog client;

    void Awake() {
        PlayerPrefs.SetString("BeforeSceneName", Application.loadedLevelName);
    }

    IEnumerator SetGoogleCloudMessaging() {
        yield return new WaitForSeconds(0.1f);

        if (GlobalData2.language.Contains("ko_KR"))
        {
            GoogleCloudMessaging.setPushNotificationDefaultValueForKey("title", "야미파티");  
            
        }
        else if (GlobalData2.language.Contains("ja_JP"))
        {
            GoogleCloudMessaging.setPushNotificationDefaultValueForKey("title", "トコトコパズル");
            
        }
        else if (GlobalData2.language.Contains("zh_CN"))
        {
            GoogleCloudMessaging.setPushNotificationDefaultValueForKey("title", "美味派对");
        }
        else if (GlobalData2.language.Contains("zh_TW"))
        {
            GoogleCloudMessaging.setPushNotificationDefaultValueForKey("title", "呀咪派對");
        }
        else {
            GoogleCloudMessaging.setPushNotificationDefaultValueForKey("title", "YUMMY PARTY");
        }
        
        GoogleCloudMessaging.setPushNotificationDefaultValueForKey("smallIcon", "small_icon");
        GoogleCloudMessaging.setPushNotificationDefaultValueForKey("largeIcon", "large_icon");
        GoogleCloudMessaging.setPushNotificationAlternateKey("subtitle", "message");
        GoogleCloudMessaging.setPushNotificationAlternateKey("tickerText", "message");

        GoogleCloudMessaging.checkForNotifications();

        GoogleCloudMessaging.register("YOUR_GCM_SENDER_ID");
    }

    
    void Start() {
        StartCoroutine(SetGoogleCloudMessaging());
        {
            string appId = "YP";
            string cmd = "common_login";


            Dictionary<string, string> login_info = new Dictionary<string, string>();

            string nid = HttpWebHelper.GetUniqueID();

            string os = "Android";

#if UNITY_IPHONE
	os = "iOS";
    
#endif
            string lang = Application.systemLanguage.ToString();
            string version = "1.0";

            login_info.Add("nid", nid);
            login_info.Add("os", os);
            login_info.Add("lang", lang);
            login_info.Add("v", version);

            string test = HttpWebHelper.Instance.WriterJson(login_info);


            print(test);

            HttpWebHelper.Instance.Http_Send_Login(appId, cmd, test);

        }
        {
            string appId = "YP";
            string cmd = "common_register";


            Dictionary<string, string> login_info = new Dictionary<string, string>();

            string nid = HttpWebHelper.GetUniqueID();

            string os = "Android";

#if UNITY_IPHONE
	os = "iOS";
    
#endif
            string lang = Application.systemLanguage.ToString();
            string version = "1.0";

            login_info.Add("nid", nid);
            login_info.Add("os", os);
            login_info.Add("lang", lang);
            login_info.Add("v", version);

            string test = HttpWebHelper.Instance.WriterJson(login_info);


            print(test);

            HttpWebHelper.Instance.Http_Send_Register(appId, cmd, test);

        }
        if (!GameCenterMgr.isLogin())
        {
            GameCenterMgr.Login();
        }
        id_pass_obj.SetActive(false);
        id_input.value = PlayerPrefs.GetString("userid");



        #region soundmgr
        GameObject soundMgrObj = GameObject.Find("SoundMgr");
        if (soundMgrObj == null) {
            soundMgrObj = (GameObject)Instantiate(Resources.Load("sound/SoundMgr") as GameObject);
            soundMgrObj.name = soundMgrObj.name.Replace("(Clone)", string.Empty);
        }
        soundMgr = soundMgrObj.GetComponent<SoundMgr>();
        soundMgr.PlayBGM("2_BGM_Lobby");
        #endregion
    }
    void Update(){
        if (!networkStateChecked || beforeNetworkState != Application.internetReachability) {
            networkStateChecked = true;
            if (Application.internetReachability == NetworkReachability.NotReachable) {
                start_window(false);
            }
            else {
                start_window(true);
            }
        }
        beforeNetworkState = Application.internetReachability;

        if (testkey) {
            if (Input.GetKeyDown("q")) {
                start_window(true);
            }
            else if (Input.GetKeyDown("w")) {
                start_window(false);
            }

        }
    }

    public void start_effect() {
        Transform my_particle_temp;
        my_particle_temp = Instantiate(my_particle[0], new Vector3(0, 0, 0), my_particle[0].rotation) as Transform;
        my_particle_temp.parent = eff_target;
        my_particle_temp.localPosition = new Vector3(0, 0, 0);

        my_particle_temp = Instantiate(my_particle[1], new Vector3(0, 0, 0), my_particle[1].rotation) as Transform;
        my_particle_temp.parent = eff_target;
        my_particle_temp.localPosition = new Vector3(0, 0, 0);
    }

    public void start_check() {
        start_ready = true;
    }
    public void start_window(bool order) {
        if (order) {
            no_internet = false;
        }
        else {
            no_internet = true;
        }
        start_work = true;
    }

    public void game_exit() {
        print("종료실행");
    }

    void FixedUpdate() {
        
        if (start_work && start_ready) {
            start_work = false;

            if (no_internet) {
                if (now_mode == "start") {
                    start_exchange.exchage_02();
                }
                now_mode = "exit";
                exit_obj.SetActive(true);
                exit_exchange.exchage_01();
            }
            else {
                if (now_mode == "exit") {
                    exit_exchange.exchage_02();
                }
                now_mode = "start";
                start_exchange.exchage_01();
            }
        }
    }

    public void start_game() {
        soundMgr.PlaySound("4_SceneChange");
        button_box.enabled = false;
        block_alpha.delay = 0;
        block_alpha.PlayReverse();
        StartCoroutine(nextScene());
        soundMgr.PlaySound("3_Button");
    }

    public void popup_on(string order) {
        popup_label.text = order;
        popup_alpha.PlayForward();
        popup_scale.PlayForward();
        popup_box.enabled = true;
        id_input.enabled = false;
        pass_input.enabled = false;
        button_box.enabled = false;
    }

    public void popup_off() {
        popup_box.enabled = false;
        popup_alpha.PlayReverse();
        popup_scale.PlayReverse();
        id_input.enabled = true;
        pass_input.enabled = true;
        button_box.enabled = true;
    }

    public IEnumerator nextScene() {
        yield return new WaitForSeconds(0.6f);
		if (!ES2.Exists("storyView")) {
			ES2.Save<bool>(false, "storyView");
		}
		if(!ES2.Load<bool>("storyView")) {
			Application.LoadLevel("Intro");
		}
		else {
			Application.LoadLevel("LoadingScene");
		}
    }
}
