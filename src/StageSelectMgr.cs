/*
 * Holds a link to the stage-select UI and a fixed table of food names. Every method body here is
 * empty.
 */
using UnityEngine;

public class StageSelectMgr : MonoBehaviour {
	
	public pnb_ui_stage_select stageSelectUI;

	/// <summary>
	/// The table is indexed [row, column] with ten rows of six entries, so an index outside those
	/// ranges throws IndexOutOfRangeException.
	/// </summary>
	string[,] food_names = new string[,] {
		{ "케이크용 빵", "생크림", "키위", "오렌지", "포도", "케이크" }
		, 	{ "파이용 빵", "산딸기", "호두", "계피", "흑설탕", "호두파이" }
		, 	{ "토스트용 빵", "구운 햄", "스라이스 치즈", "에그 샐러드", "양상추", "토스트" }
		, 	{ "샌드위치용 빵", "토마토", "훈제 베이컨", "머스터드 소스", "계란 후라이", "샌드위치" }
		, 	{ "고로케 빵", "쇠고기", "카레", "삶은 감자", "당면", "고로케" }
		, 	{ "핫도그 빵", "훈제 소시지", "구운 양파", "다진 양배추", "칠리 소스", "핫도그" }
		, 	{ "또띠아", "불고기", "밥", "깻잎", "피클", "브리또" }
		, 	{ "눈꽃 얼음", "팥", "녹차 아이스크림", "요거트", "체리", "팥빙수" }
		, 	{ "와플", "아이스크림", "딸기", "초콜렛", "바나나", "와플" }
		,	{ "햄버거 빵", "고기 패티", "상추", "데리야끼 소스", "마요네즈", "햄버거" }
	};
	
	void Start() {
		
	}
		
	public void UpdateFoodName() {
	}
	
	void Update() {
		
	}
	
	public void Init() {

	}
	
	public void EraseStageStarDatas() {
	}
}
