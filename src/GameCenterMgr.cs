using UnityEngine;
using Prime31;
/**
 * @brief play-services 처리
 */
public class GameCenterMgr : MonoBehaviourGUI {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Googl GameCenter 로그인
    /// </summary>
    public static void Login()
    {
        // Interactive sign-in, which may show the Google Play Games UI.
        PlayGameServices.authenticate();
    }
    /// <summary>
    /// Silent sign-in, which shows no UI.
    /// </summary>
    public static void SLogin()
    {
        PlayGameServices.attemptSilentAuthentication();
    }
    /// <summary>
    /// Calls authenticate() on every call before reading isSignedIn().
    /// </summary>
    public static bool isLogin()
    {
        PlayGameServices.authenticate();
		return  PlayGameServices.isSignedIn();
    }
	
    /// <summary>
	/// 업적창 보여주기
	/// </summary>
	public void ShowAchievement()
	{
		PlayGameServices.showAchievements();
	}

    public void AddStepAchievement(string achievementID, float count)
    {
        PlayGameServices.incrementAchievement(achievementID, (int)count);
		
	}

    public void UnlockAchievement(string achievementID)
    {
        PlayGameServices.unlockAchievement(achievementID, true);
		
	}
	
	public void ShowLeaderBoard()
	{
		PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID");
	}
	
	
}
