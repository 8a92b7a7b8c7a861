/*
 * Pools list items under an NGUI scroll view. AddItem reuses a pooled object by index or makes a
 * new one under Grid. InitScrollView parks every pooled object, inactive, under a hidden backup
 * spot. Reposition then lays out the active items again. Awake finds the children "Scroll View",
 * "Grid", "Backup Spot" and "Container" by name, so all four must exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollViewUI : MonoBehaviour
{
	GameObject backupSpot;
	
	UIScrollView scrollView;
	UIWrapContent2 spot;
	
	/// <summary>
	/// Holds every item created so far, active or parked; a list index is the item's slot position.
	/// </summary>
	List<GameObject> objectList;
	
	void Awake()
	{
		objectList = new List<GameObject>(); 
		
		scrollView = UserFunc.FindChildObject(this.gameObject, "Scroll View").GetComponent<UIScrollView>();
		spot = UserFunc.FindChildObject(this.gameObject, "Grid").GetComponent<UIWrapContent2>();
		backupSpot = UserFunc.FindChildObject(this.gameObject, "Backup Spot");

		UserFunc.FindChildObject(this.gameObject, "Container").GetComponent<UIDragScrollView>().scrollView = scrollView;

		backupSpot.SetActive(false);
	}
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public UIScrollView GetScrollView()
	{
		return scrollView;
	}
	
	public void DisableSelctedOutline()
	{
	}
	
	public GameObject AddItem(GameObject resource, int index)
	{
		GameObject temp = null;
		// For example, with 3 pooled items, index 3 creates a new one while index 1 reuses the
		// existing one. Only one object is appended per call, so callers fill indexes in order
		// from 0.
		if(objectList.Count - 1 < index)
		{
			temp = GameObject.Instantiate(resource) as GameObject;
			objectList.Add(temp);
		}
		else
		{
			temp = objectList[index];
		}
		temp.SetActive(true);
		temp.transform.parent = spot.transform;
		temp.transform.localPosition = new Vector3(0 , 0, 0);
		temp.transform.localScale = new Vector3(1 , 1, 1);
		return temp;
	}

	public void InitScrollView()
	{
		for (int i = 0; i < objectList.Count; i++) 
		{
			objectList[i].SetActive(false);
			// Parking items under the inactive backup spot hides them and keeps them out of Grid's
			// layout.
			objectList[i].transform.parent = backupSpot.transform;
		}
	}
	
	public void Reposition()
	{
		scrollView.ResetPosition();
		spot.Reposition();
	}

	public void RemoveItem(GameObject obj)
	{
		if(objectList != null)
		{
			// Saves the scroll position and clip offset, because the ResetPosition and Reposition
			// calls below move them.
			Vector3 tempVec = scrollView.transform.localPosition;
			Vector2  tempVec2 = scrollView.GetComponent<UIPanel>().clipOffset;
			
			this.objectList.Remove(obj);
			NGUITools.Destroy(obj);
			
			// Re-enables every remaining item, including ones parked by InitScrollView.
			for(int i = 0; i < this.objectList.Count; i++)
			{
				this.objectList[i].transform.localPosition = new Vector3(0, 0, 0);
				this.objectList[i].SetActive(true);
			}
			
			this.scrollView.ResetPosition();
			this.spot.Reposition();

			// When the count is a multiple of perLine and the view is scrolled past endPostion,
			// the view shifts back by the excess plus a tenth of itemHeight. For example, y 500,
			// endPostion 400 and itemHeight 100 give y 390 and raise the clip offset y by 110.
			if(objectList.Count % spot.perLine == 0 && tempVec.y > spot.endPostion)
			{
				float moveValue = tempVec.y - spot.endPostion;
				tempVec.y = tempVec.y - moveValue - (spot.itemHeight/10);
				tempVec2.y = tempVec2.y + moveValue + (spot.itemHeight/10);
				scrollView.transform.localPosition = tempVec;
				scrollView.GetComponent<UIPanel>().clipOffset = tempVec2;
			}
			else
			{
				// Otherwise the saved position and clip offset are restored unchanged.
				scrollView.transform.localPosition = tempVec;
				scrollView.GetComponent<UIPanel>().clipOffset = tempVec2;
			}
		}
	}
	
	/// <summary>
	/// Runs the same re-layout as RemoveItem without removing anything, always restoring the saved
	/// scroll position.
	/// </summary>
	public void Reshow()
	{
		Vector3 tempVec = scrollView.transform.localPosition;
		Vector2  tempVec2 = scrollView.GetComponent<UIPanel>().clipOffset;
		
		for(int i = 0; i < this.objectList.Count; i++)
		{
			this.objectList[i].transform.localPosition = new Vector3(0, 0, 0);
			this.objectList[i].SetActive(true);
		}
		
		this.scrollView.ResetPosition();
		this.spot.Reposition();

		scrollView.transform.localPosition = tempVec;
		scrollView.GetComponent<UIPanel>().clipOffset = tempVec2;
	}
	
	public void MoveSelectedOutLine(Transform transform)
	{
	}
}
