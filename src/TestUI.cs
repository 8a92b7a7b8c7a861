/*
 * Runs the same clear, add and reposition sequence as SelectCharacterUI on Start, filling
 * ScrollViewUI with five copies of item.
 */
using UnityEngine;

public class TestUI : MonoBehaviour 
{
	public GameObject item;
	public ScrollViewUI scrollViewUI;

	void Start () 
	{
		this.Show();
	}
	
	void Update () 
	{
		
	}

	public void Show()
	{
		this.ShowScrollView();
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
	
	void MakeListObject(int index)
	{
		GameObject obj = scrollViewUI.AddItem(item, index);
		obj.SetActive(true);
	}

	void ClearList()
	{
		scrollViewUI.InitScrollView();
	}
}
