/*
 * Base for pooled pickups that expire, blink before expiring and hand their gold to the player on
 * contact. An item is placed with SetPos and given gold with setGold. SetActive then switches it
 * on and sets its expiry time. Derived classes call BlinkCheck and LiveTimeCheck each step.
 * Inactive items are parked at y 10000 with their renderer visible, ready for reuse.
 */
using UnityEngine;

public class ItemBase : MonoBehaviour
{
	[SerializeField]
	protected	bool			active;
	[SerializeField]
	protected	Transform		myTrans;
	[SerializeField]
	protected	float			liveTime;
	[SerializeField]
	protected	float			liveTimeCount;
	[SerializeField]
	protected	bool			blink;
	[SerializeField]
	protected	float			blinkTimeCount;
	[SerializeField]
	protected	MeshRenderer	myMeshRenderer;
	[SerializeField]
	protected	Transform		TargetTrans;
	[SerializeField]
	protected	CharacterBase	TargetBase;
	[SerializeField]
	protected	int				myGold;

	// Use this for initialization
	void Start ()
	{
		myTrans	= transform;
	}
	public bool GetActive()
	{
		return active;
	}
	public virtual void SetActive(bool _check)
	{
		active = _check;
		liveTimeCount = liveTime + Time.timeSinceLevelLoad;
	}
	public virtual void setGold(int _gold)
	{
		myGold = _gold;
	}
	public virtual void setTargetData(Transform _trans, CharacterBase _base)
	{
		TargetTrans = _trans;
		TargetBase = _base;
	}
	public virtual void SetPos(Vector3 _Pos)
	{
		myTrans.localPosition = _Pos;
	}

	protected virtual void MoveAction()
	{
	}
	protected virtual void BlinkCheck()
	{
		// Toggles visibility at most once every 0.05 s of level time.
		if(blinkTimeCount < Time.timeSinceLevelLoad)
		{
			myMeshRenderer.enabled = !(myMeshRenderer.enabled);
			blinkTimeCount = Time.timeSinceLevelLoad + 0.05f;
		}
	}
	protected virtual void LiveTimeCheck()
	{
		// Blinking starts 2 s before expiry; e.g. liveTime 10 set at 5 s blinks from 13 s and is
		// parked after 15 s. The else keeps the expiry check off the frame on which blinking
		// starts.
		if(blink == false && liveTimeCount - 2f < Time.timeSinceLevelLoad)
		{
			blink = true;
		}
		else if(liveTimeCount < Time.timeSinceLevelLoad)
		{
			active = false;
			myTrans.localPosition = new Vector3(0f,10000f,0f);
			myMeshRenderer.enabled = true;
			blink = false;
		}
		
	}
    void OnTriggerEnter(Collider other)
    {
		if(active == false)
			return;
		
		if(other.tag != "Player")
			return;
		
		// TargetBase must have been set through setTargetData before any pickup.
		TargetBase.Update_Gold(myGold);
		active = false;
		blink = false;
		myMeshRenderer.enabled = true;
        myTrans.localPosition = new Vector3(0f, 10000f, 0f);
    }
}
