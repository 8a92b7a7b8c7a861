/*
 * Runs a popup that lists five slots cloned from slotResourceObject through ScrollViewUI. Show
 * plays showTween and rebuilds the list. CloseStart plays closeTween. Close resets both tweens and
 * hides the popup.
 */
using UnityEngine;

public class SelectCharacterUI : MonoBehaviour 
{
	[SerializeField] GameObject slotResourceObject;
	
	[SerializeField] ScrollViewUI scrollViewUI;
	
	[SerializeField] TweenScale showTween;
	[SerializeField] TweenScale closeTween;

	void Awake()
	{
		// The template stays hidden, and AddItem activates each copy it hands out.
		slotResourceObject.SetActive(false);
	}
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
	
	void Init()
	{
	}
	
	void ShowScrollView()
	{
		this.ClearList();
		for (int i = 0; i < 5; i++)
		{
			MakeListObject(i);
		}
  		
		scrollViewUI.Reposition();
  	}
	
	void ClearList()
	{
		scrollViewUI.InitScrollView();
	}
	
	public void Show()
	{
		showTween.Play();

		this.ShowScrollView();
	}
	
	void MakeListObject(int index)
	{
		GameObject obj = scrollViewUI.AddItem(slotResourceObject, index);
   		obj.SetActive(true);
    }
	
	public void CloseStart()
	{
		closeTween.Play();
	}
	
	public void Close()
	{
		// Both tweens are rewound so the next Show plays from the start.
		showTween.ResetToBeginning();
		closeTween.ResetToBeginning();
		this.gameObject.SetActive(false);
	}
}
