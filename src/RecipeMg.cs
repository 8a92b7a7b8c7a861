/*
 * Drives a recipe screen. Start unlocks the first dish's entry when a saved value matches, then
 * fills six cooking steps with titles and three-line dialogues for two speakers, A and B.
 * Next_Message and Before_Message walk that dialogue one line at a time, alternating A and B, and
 * move to the neighbouring step when a step's lines run out. The step methods swap the title and
 * the step image, while Show, Replay and Exit switch between the selection panel and the step
 * panel. subRecipeIndex, messageAIndex, messageBIndex and checkMsgA are shared state that these
 * methods read and adjust together.
 */
using UnityEngine;

public class RecipeMg : MonoBehaviour {

	public GameObject RecipeSelect;
	public GameObject SubRecipe;
	/// <summary>
	/// Step number counted from 1; every array lookup subtracts one, so it must stay between 1 and
	/// the step count.
	/// </summary>
	public int subRecipeIndex;
	/// <summary>
	/// Not set in Start; it must not exceed 6, the size of subRecipe_Title and messageData.
	/// </summary>
	public int subRecipeMaxIndex;
	public UISprite subRecipeTex;
	public Transform SubRecipeTrans;
	public string[] subRecipe_Title;
	public string[] subRecipe_MessageA;
	public string[] subRecipe_MessageB;
	public UILabel subRecipe_Title_Label;
	public UILabel subRecipe_MessageA_Label;
	public UILabel subRecipe_MessageB_Label;
	public TweenAlpha subRecipe_MessageA_Tween;
	public TweenAlpha subRecipe_MessageB_Tween;
	public GameObject MessageA_Trans;
	public GameObject MessageB_Trans;

	[SerializeField] public MessageData[] messageData;
	/// <summary>
	/// Index of the next A line to show in the current step, so after a line is shown it points one
	/// past that line.
	/// </summary>
	[SerializeField] private int messageAIndex;
	[SerializeField] private int messageBIndex;
	/// <summary>
	/// True when the next Next_Message call shows an A line, false when it shows a B line.
	/// </summary>
	[SerializeField] private bool checkMsgA;
	[SerializeField] private bool msgFlag;

	// 메인레시피창의 첫번째 음식
	[SerializeField] private UILabel MainRecipe_FoodNameL01;
	[SerializeField] private UILabel SubRecipe_FoodName;
	[SerializeField] private UISprite MainRecipe_FoodImg01;
	[SerializeField] private Transform MainRecipe_FoodImgTrans01;
	[SerializeField] private UILabel MainRecipe_FoodMsg01;
	[SerializeField] private GameObject MainRecipe_FoodMsgBg01;
	[SerializeField] private GameObject MainRecipe_FoodCrownImg01;

	void Start () {

		// GetInt returns 0 for a missing key, so the dish stays locked unless the saved value is
		// exactly 5.
		int isFoodOpen = PlayerPrefs.GetInt("1/6");


		// 크로크 무슈 잠금해제 여부, 잠금해제 시에 알맞게 변경
		if(isFoodOpen == 5) {
			MainRecipe_FoodNameL01.text = "1. " + "크로크무슈";
			SubRecipe_FoodName.text = " " + "크로크무슈";
			MainRecipe_FoodMsg01.text = "만드는법 보기";
			MainRecipe_FoodImg01.spriteName = "bread";
			MainRecipe_FoodImg01.MakePixelPerfect();
			// Set after MakePixelPerfect so this scale is what stays on the image's transform.
			MainRecipe_FoodImgTrans01.localScale = new Vector3(0.45f, 0.45f, 0.45f);
			NGUITools.SetActive(MainRecipe_FoodMsgBg01, true);
			NGUITools.SetActive(MainRecipe_FoodCrownImg01, true);
		}

		subRecipeIndex = 1;
		NGUITools.SetActive(SubRecipe, false);
		NGUITools.SetActive(RecipeSelect, true);
		subRecipe_Title = new string [6];
		subRecipe_Title[0] = "1. 샌트위치 만들기";
		subRecipe_Title[1] = "2. 우유 끓이기";
		subRecipe_Title[2] = "3. 우유에 퐁당";
		subRecipe_Title[3] = "4. 계란을 듬뿍";
		subRecipe_Title[4] = "5. 기름에 지글지글";
		subRecipe_Title[5] = "6. 완성!";

		
		checkMsgA = true;
		NGUITools.SetActive(MessageB_Trans, false);
		messageAIndex = 0;
		messageBIndex = 0;

		// Each step holds three A lines and three B lines. Next_Message checks bounds only on the
		// A array, so each B array needs at least as many lines as its A array.
		messageData = new MessageData[6];
		
		#region 음식제작 메세지1
		MessageData messageData1 = new MessageData();
		messageData1.step = 1;
		string[] msgA1 = new string[3]{
			"야호!\n드디어 첫 번째 요리를 할 수 있게\n되었어.\n친구들 안녕!\n나는 초일류 요리사 블루라고해!",
			"처음으로 만들 요리는\n크로크무슈라는 음식이야.\n프랑스에서 전래된 요리지\n간단한 조리법에 비해\n엄청나게 맛있는 환상적인 빵이야.",
			"우선 샌드위치를 만들면 되.\n식빵을 바닥에 놓은 다음\n그 위에 얇게 썬 햄을 올려\n그리고 슬라이스 치즈를 얹고\n그 위에 식빵을 덮으면 끝!"
		};
		string[] msgB1 = new string[3]{
			"그럼 이제 맛있는거 먹을 수\n있는거얌?\n안냐세욤\n저는 점장 베리라고 해요^0^",
			"우와!\n진짜? 엄청 맛있겠다.\n빨리 주세욤",
			"베리 이거 먹고시퍼욤\n샌드위치를 주시지\n않겠어요? 뿌잉뿌잉"
		};
		messageData1.MessageA = msgA1;
		messageData1.MessageB = msgB1;
		#endregion
		messageData[0] = messageData1;	
		#region 음식제작 메세지2
		MessageData messageData2 = new MessageData();
		messageData2.step = 2;
		string[] msgA2 = new string[3]{
			"이제 비법을 소개할 순간이군\n보통의 크로크무슈에서는\n사용하지 않는 나만의 비법!\n바로 우유에 퐁당이지!",
			"베리누나^^ 딸기 우유는 다음에\n만들어 줄께.\n여기서는 신선한 우유를 쓰면 되.\n우선 1리터의 우유를\n냄비에 부어.",
			"냄비에 부은 우유를\n약한 불에 천천히 끓이면 되\n보글보글하고 우유가 끓을 때까지\n기다리면 끝~"
		};
		string[] msgB2 = new string[3]{
			"우유에 퐁당?\n베리는 우유 좋아해요.\n딸기우유 없어?",
			"우와!\n진짜? 엄청 맛있겠다.\n빨리 주세욤",
			"보글보글 우유 맛있어^0^\n우유에 초코 넣어서\n먹으면 쪼아~"
		};	
		messageData2.MessageA = msgA2;
		messageData2.MessageB = msgB2;						
		#endregion
		messageData[1] = messageData2;
		#region 음식제작 메세지3
		MessageData messageData3 = new MessageData();
		messageData3.step = 3;
		string[] msgA3 = new string[3]{
			"자 이번에는 조심해야되\n우유가 끓으면 준비한 샌드위치를\n살짝 넣었다 꺼내는거야.\n채망을 쓰면 쉽게 할 수 있어.\n누나도 한 번에 할 수 있겠지?",
			"우유에 퐁당에서 가장 중요한건\n살짝 넣었다 빼는거야!\n잘못하면 샌드위치가 다 퍼져.\n우유에 식빵이 촉촉하게 스며들\n정도로 잘 조절해야되",
			"누구나 처음부터 잘 할 수 없어\n나도 처음에는 매번 실수만 했어.\n열심히 하면 나처럼 일류요리사는\n아니어도 꽤 우수한 요리사는\n될 수 있을꺼야. ㅎ"
		};
		string[] msgB3 = new string[3]{
			"채망 신기해^0^\n베리는 이제부터\n진격의 채망왕ㅋㅋ",
			"블루!\n이건 너무 어려워ㅠㅠ\n요리는 너무 힘든거구나ㅠㅠ",
			"응!응! 베리도 열심히\n노력할께!\n아자아자 화이팅!~"
		};
		messageData3.MessageA = msgA3;
		messageData3.MessageB = msgB3;					
		#endregion
		messageData[2] = messageData3;
		#region 음식제작 메세지4
		MessageData messageData4 = new MessageData();
		messageData4.step = 4;
		string[] msgA4 = new string[3]{
			"우유를 데우는 동안 계란을 풀어놨지\n일류요리사는 준비도 철철해야\n한다구~\n이번 과정은 계란옷 입히기야\n누나! 계란옷 입히기가 뭔지 알아?",
			"(버럭)그런게 아니라구\n계란옷이란 잘 풀어놓은 계란을\n샌드위치에 골고루 묻혀주는거야\n계란이 골고루 묻을 수 있도록\n꼼꼼하게 하는게 중요해",
			"걱정하지마!\n누나 옆에는 이 블루쉐프님이\n있잖아 ㅎ\n이렇게 이렇게 하면 완성~"
		};
		string[] msgB4 = new string[3]{
			"계란에 옷을 입힌다구?\n무슨 옷을 입히는거야?\n난 교복이 좋은데^0^",
			"꼼꼼하게 하는거\n베리는 너무 어려워ㅠㅠ\n블루가 해줘잉~ㅠㅠ",
			"오옷!\n샌드위치양이 노란색\n원피스를 입었어~"
		};
		messageData4.MessageA = msgA4;
		messageData4.MessageB = msgB4;			
		#endregion
		messageData[3] = messageData4;
		#region 음식제작 메세지5
		MessageData messageData5 = new MessageData();
		messageData5.step = 5;
		string[] msgA5 = new string[3]{
			"자 이번에도 조심해야되\n잘 달궈진 팬에 버터나 기름을 두루고\n계란옷을 입힌 샌드위치를 넣어",
			"팬이 달궈진 뒤에는\n약한 불로 바꿔서 하면 안전해\n잊지말고 기억해",
			"노릇노릇할때까지\n앞뒤로 잘 익혀주면\n이번 미션은 완료!"			
		};
		string[] msgB5 = new string[3]{
			"앗! 뜨거워\n베리 아야했쪄요ㅠㅠ\n나 못하겠어ㅠㅠ",
			"응 알았어.\n팬군이 화끈화끈하면\n불아저씨는 약하게",
			"샌드위치양이\n썬텐을 했나봐\n노릇노릇해졌어ㅎ"				
		};
		messageData5.MessageA = msgA5;
		messageData5.MessageB = msgB5;						
		#endregion
		messageData[4] = messageData5;
		#region 음식제작 메세지6
		MessageData messageData6 = new MessageData();
		messageData6.step = 6;
		string[] msgA6 = new string[3]{
			"자 드디어 마지막 과정이야\n노릇노릇 잘 익힌 샌드위치를\n기름종이에 올려줘",
			"기름이 너무 많으면\n고소한 맛 보다는\n느끼한 맛이 더 강해져\n적당히 기름을 제거해 주는거\n명심해야되",
			"완전 맛있겠지?\n맛있는 음식은 다 같이 나눠 먹어야지\n핑키 누나랑 브라운 아저씨도 부르자!"
		};
		string[] msgB6 = new string[3]{
			"조심조심\n와~기름종이 아줌마가\n기름을 먹고있어",
			"그럼 이제 끝난거야?\n샌드위치양이\n크로크무슈가 된거야?",
			"응응!\n다들 모이세요.\n크로크무슈 완성!!"
		};
		messageData6.MessageA = msgA6;
		messageData6.MessageB = msgB6;
		#endregion
		messageData[5] = messageData6;
		
		subRecipe_MessageA = new string[6]{
			"오늘 만들어볼 요리는 크로크무슈야.\n식빵에 슬라이스 햄을 올려\n그리고 치즈를 한 장 올리는 거야.\n마지막으로 식빵을 올려주면~\n 1단계 완료~",
			"이번에는 신선한 우유를\n적당량 냄비에 부어주고\n약한 불에 은근히 끓이면 끝이야\n어때 누나도 할 수 있겠지?",
			"우유가 보글보글 소리를 내면\n준비한 샌드위치를\n우유에 살짝 넣었다 꺼내면 되\n식빵이 눅눅하지 않고 촉.촉.하게\n이게 포인트야!",
			"잘 저어놓은 계란을\n촉촉해진 샌드위치에\n충분히 듬뿍 묻혀주는 거야\n이건 쉬우니까 누나가 해봐요 ㅎ^^",
			"계란옷을 잘 입은 샌드위치를\n잘 달궈진 팬에\n노릇노릇하게 구우면 되\n기름은 팬에 적당히 두루면 된다는 점!",
			"잘 구운 샌드위치를\n기름종이 위에 넣어 기름을 쓕~빼면\n맛있는 크로크무슈 완성~\n어때 완전 맛있겠지 ㅎㅎ"
		};
		subRecipe_MessageB = new string[6]{
			"우와!~\n맛있는 샌드위치다.\n나 이거 먹을래 뿌잉뿌잉!",
			"응응^^\n꺄~! 이거봐! 나 엄청잘하지\n히히^0^~",
			"앗! 뜨거 ㅠㅠ\n나 아야했쪄요ㅠㅠ\n호~해주세욤 ㅠㅠ",
			"어때! 나 완전 잘하지\n나도 이제 요리사할래~^0^\n얏호~",
			"적당히는 대체 얼마얌?\n너무했어ㅜㅜ\n잘 알려달라규~",
			"크로크무슈~\n제가 참 좋아하는데요.\n제가 한 번 먹어보겠습니다."
		};
		Next_Message();
	}


	
	/// <summary>
	/// Callers treat messageAIndex as the line to show and increment it afterwards. Resetting the B
	/// tween here lets it fade in from the start next time.
	/// </summary>
	public void TweenAlpha_MessageA(){
		NGUITools.SetActive(MessageA_Trans, true);
		NGUITools.SetActive(MessageB_Trans, false);
		subRecipe_MessageB_Tween.ResetToBeginning();
		subRecipe_MessageA_Label.text = messageData[subRecipeIndex-1].MessageA[messageAIndex];
		subRecipe_MessageA_Tween.Play();
	}
	
	public void TweenAlpha_MessageB(){
		NGUITools.SetActive(MessageA_Trans, false);
		NGUITools.SetActive(MessageB_Trans, true);
		subRecipe_MessageB_Label.text = messageData[subRecipeIndex-1].MessageB[messageBIndex];
		subRecipe_MessageB_Tween.Play();
		subRecipe_MessageA_Tween.ResetToBeginning();
	}
	
	/// <summary>
	/// One step plays as A0, B0, A1, B1, A2, B2. On the seventh call messageAIndex is 3, past the
	/// last A index 2, so the dialogue moves on.
	/// </summary>
	public void Next_Message(){
		if(checkMsgA){
			checkMsgA = false;
			// Past the last A line: on an earlier step both indices are reset and
			// NextButton_SubRecipe calls back into this method to show A0 of the next step. On the
			// final step nothing is shown and the dialogue stays at its end.
			if(messageAIndex>messageData[subRecipeIndex-1].MessageA.Length-1){
				if(subRecipeIndex<subRecipeMaxIndex){
					messageAIndex = 0;
					messageBIndex = 0;
					checkMsgA = true;
					NextButton_SubRecipe();
				}else{
					checkMsgA = true;
				}
			}else{			
				TweenAlpha_MessageA();
				messageAIndex++;
			}
		}else{
			checkMsgA = true;
			TweenAlpha_MessageB();
			messageBIndex++;
		}

	}
	
	
	/// <summary>
	/// Reverses one Next_Message call by showing the previous line again and rewinding the indices,
	/// so the next Next_Message shows the line after it.
	/// </summary>
	public void Before_Message(){
		if(!checkMsgA){
			messageAIndex--;
			// A0 of step 1 is on screen and nothing comes before it, so the state is put back
			// unchanged.
			if(subRecipeIndex == 1 && messageAIndex < 1){
				messageAIndex = 1;
				checkMsgA = false;
			}else if(messageAIndex<1){
				// A0 of a later step is on screen, so this goes back a step and shows its last B
				// line. It leaves both indices at 3 and checkMsgA true, the same state
				// Next_Message leaves after B2.
				BeforeButton_SubRecipe();
				messageAIndex = 3;
				messageBIndex = 2;
				TweenAlpha_MessageB();
				messageBIndex = 3;
				checkMsgA = true;
			}else{
				// Example: after A1 is shown, messageAIndex is 2 and messageBIndex is 1; this
				// branch shows B0 and ends with both at 1, ready for A1 again.
				checkMsgA = true;
				messageBIndex--;
				TweenAlpha_MessageB();
				messageBIndex++;		
			}
		}else{
			// A B line is on screen: messageBIndex is rewound to it so it plays again after the
			// previous A line, which is shown by lowering messageAIndex for the call.
			messageBIndex--;
			checkMsgA = false;
			if(subRecipeIndex == 1 && messageAIndex == 1){
				messageAIndex = 0;
				TweenAlpha_MessageA();
				messageAIndex = 1;		
			}else{
				messageAIndex--;
				TweenAlpha_MessageA();
				messageAIndex++;		
			}
		}

	}
	
	
	/// <summary>
	/// Expects the caller to have reset the indices and set checkMsgA true, so its Next_Message
	/// call shows the first A line of the new step. At the last step the index is clamped and the
	/// same step is redrawn.
	/// </summary>
	public void NextButton_SubRecipe(){
		subRecipeIndex++;
		if(subRecipeIndex>subRecipeMaxIndex){
			subRecipeIndex = subRecipeMaxIndex;
		}
			
		subRecipe_Title_Label.text = subRecipe_Title[subRecipeIndex-1];
		subRecipe_MessageA_Tween.ResetToBeginning();
		subRecipe_MessageB_Tween.ResetToBeginning();
		Next_Message();
		// The scale is saved before MakePixelPerfect and restored after it, so switching the image
		// to recipe_noN keeps the panel's current scale.
		Vector3 SubRecipeSize = SubRecipeTrans.localScale;
		subRecipeTex.spriteName = "recipe_no" + subRecipeIndex.ToString();
		subRecipeTex.MakePixelPerfect();
		SubRecipeTrans.localScale = SubRecipeSize;
	}
	
	/// <summary>
	/// Unlike NextButton_SubRecipe, this shows no line; Before_Message displays the B line itself
	/// after calling it.
	/// </summary>
	public void BeforeButton_SubRecipe(){
		subRecipeIndex--;
		if(subRecipeIndex<1){
			subRecipeIndex = 1;
		}
		
		subRecipe_Title_Label.text = subRecipe_Title[subRecipeIndex-1];
		subRecipe_MessageA_Tween.ResetToBeginning();
		subRecipe_MessageB_Tween.ResetToBeginning();
		Vector3 SubRecipeSize = SubRecipeTrans.localScale;
		subRecipeTex.spriteName = "recipe_no" + subRecipeIndex.ToString();
		subRecipeTex.MakePixelPerfect();
		SubRecipeTrans.localScale = SubRecipeSize;

	}
	
	/// <summary>
	/// Returns the state to the start of step 1 and shows its first A line.
	/// </summary>
	public void ReplayButton_SubRecipe(){
		subRecipeIndex = 1;
		messageAIndex = 0;
		messageBIndex = 0;
		checkMsgA = true;
		subRecipe_Title_Label.text = subRecipe_Title[subRecipeIndex-1];
		subRecipe_MessageA_Tween.ResetToBeginning();
		subRecipe_MessageB_Tween.ResetToBeginning();
		Next_Message();
		Vector3 SubRecipeSize = SubRecipeTrans.localScale;
		subRecipeTex.spriteName = "recipe_no" + subRecipeIndex.ToString();
		subRecipeTex.MakePixelPerfect();
		SubRecipeTrans.localScale = SubRecipeSize;
	}
	
	public void Exit_MainRecipe(){
		// LoadLevel finds the scene by name, so it must be in the build's scene list.
		Application.LoadLevel("lobby_scene");
		
	}
	
	/// <summary>
	/// Leaves the dialogue state as it is; Show_SubRecipe resets it when the panel opens again.
	/// </summary>
	public void Exit_SubRecipe(){		
		NGUITools.SetActive(SubRecipe, false);
		NGUITools.SetActive(RecipeSelect, true);
	}
	
	public void Show_SubRecipe(){
		subRecipeIndex = 1;
		ReplayButton_SubRecipe();
		NGUITools.SetActive(SubRecipe, true);
		NGUITools.SetActive(RecipeSelect, false);
	}
	


}
