/*
 * Keeps a fixed pool of item instances and activates a free one where gold should drop.
 * Set_TargetData must be called before Create_Item, because each new item copies the target at
 * creation.
 */
using UnityEngine;

public class ItemMG : MonoBehaviour
{
	public		Transform[]		ItemData;
	
	Transform				myTrans;
	[SerializeField]
	CharacterBase			characterBase;
	[SerializeField]
	Transform				TargetTrans;
	[SerializeField]
	int						createItemNum;
	[SerializeField]
	bool					ItemActive;
	[SerializeField]
	ItemBase[]				ItemsBase;
	[SerializeField]
	Transform[]				ItemsTrans;

	// Use this for initialization
	void Start ()
	{
		_init();
	}
	void _init()
	{
		myTrans = transform;
	}
	//다른 오브젝트들의 참조 값 얻기
	public void Set_TargetData(Transform _Trans, CharacterBase _Base)
	{
		TargetTrans = _Trans;
		characterBase = _Base;
	}
	//액티브 설정
	public void SetActive(bool _active)
	{
		ItemActive = _active;
	}
	//포지션 설정
	public void SetPos(Vector3 _pos)
	{
		myTrans.localPosition = _pos;
	}
	//아이템 생성
	public void Create_Item(int _num)
	{
		int _size = 0;
		createItemNum = _num;

		// Builds _num instances of ItemData[0], parked at y 10000 under this object and named
		// Item1 to ItemN. myTrans is set in Start, so Start must have run first.
		ItemsTrans = new Transform[createItemNum];
		ItemsBase = new ItemBase[createItemNum];

		for (_size = 0; _size < ItemsTrans.Length; _size++)
		{
			ItemsTrans[_size] = Instantiate(ItemData[0],new Vector3(0f, 10000f,-0.1f), Quaternion.identity) as Transform;
			ItemsTrans[_size].parent = myTrans;
			ItemsTrans[_size].name = "Item" + (1+_size);
			ItemsBase[_size] = ItemsTrans[_size].GetComponent<ItemBase>();
			ItemsBase[_size].setTargetData(TargetTrans, characterBase);
		}
	}
	public void UpdateItemActive(Vector3 _Pos,int _Gold)
	{
		// Uses the first inactive item; if every item is active, the drop is skipped.
		for(int i = 0; i < ItemsTrans.Length; i++)
		{
			if(ItemsBase[i].GetActive() == false)
			{
				ItemsBase[i].SetPos(_Pos);
				ItemsBase[i].setGold(_Gold);
				ItemsBase[i].SetActive(true);
				break;
			}
		}
	}
}
