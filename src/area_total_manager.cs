using UnityEngine;
using System.Collections;

//함수 : 에어리어의 주된 상황을 관리한다.
public class area_total_manager : MonoBehaviour {
	//변수 : 해당 에어리어의 진행 정보가 담겨진 배열.
	public int[]					area_all_data						;
	public int[]					area_data_01						;
	public int[]					area_data_02						;

	//변수 : 로비 연출을 담당하는 스크립트.
	public lobby_total_manager 		lobby_total_manager					;
	//변수 : 에어리어 연출을 담당하는 스크립트.
	public area_area_manager		area_area_manager					;
	//변수 : 스테이지 연출을 담당하는 스크립트.
	public area_stage_manager		area_stage_manager					;
	//변수 : 하늘의 구체 색을 바꿔주는 스크립트.
	public lobby_sky_color			lobby_sky_color						;
	//변수 : 지형 전체에 대한 애니메이션.
	public Animation 				planet_total_ani					;
	
	//변수 : 현재의 모드 상황.
	public string					now_mode 							= "area"	;
	
	//변수 : 지금 스테이지로 들어간 상황인지?
	public bool						enter_stage							;
	//변수 : 지금 들어가 있는 에어리어의 번호.
	public int						select_area							;
	//변수 : 지금 들어가 있는 스테이지의 번호.
	public int						select_stage						;
	
	//함수 : 실행시.
	void Start () {
		System.GC.Collect();
	}
	
	//함수 : 스테이지로 이동해라.
	public void enter_stage_order (int order, int order2)
	{
		//영역 지도 화면을 꺼지게 한다.
		area_area_manager.exchanger_order("play", "stage_select", "enter");
		// The stage map is turned off first, which resets every stage point before the loading
		// screen covers it.
		area_stage_manager.exchanger_order("play", "stage_select", "off");

		//로딩 화면을 보이게 한다.
		lobby_total_manager.exchanger_order("play", "loding", "on");
		
		select_area		= order		;
		select_stage	= order2	;
		enter_stage		= true		;

		// The stage number is stored globally so the InGame scene can read it after this lobby
		// scene is unloaded.
		GlobalData2.currentStageNumber = order2;
		StartCoroutine("loadScene");
	}
	
	private IEnumerator loadScene()
	{
		// The 0.3 second wait gives the loading screen, turned on just before, time to appear
		// before the scene switch.
		yield return new WaitForSeconds(0.3f);
		
		{
			Application.LoadLevel ("InGame");
		}

		// Runs only if the coroutine survives the LoadLevel call; it records the scene name
		// reported at that point.
		PlayerPrefs.SetString("beforeScene", Application.loadedLevelName);
	}

	private static void	DoManualAnimationCleanup() 
	{
		// Stops every Animation in the scene and removes each clip once, because the set drops
		// duplicate clips.
		foreach (Animation animation in FindObjectsOfType(typeof(Animation))) 
		{
			animation.Stop(); 
			var animationClips = new System.Collections.Generic.HashSet<AnimationClip>();
			foreach (AnimationState animationState in animation) 
			{
				animationClips.Add(animationState.clip);
			}
			foreach (var animationClip in animationClips) 
			{
				animation.RemoveClip(animationClip);
			}
		}
	}
}
