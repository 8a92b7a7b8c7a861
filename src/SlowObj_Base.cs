/*
 * Animates a trap marker. One second after Start, the aura is set to maxScale and one of three
 * boss effects plays, chosen by type. FixedUpdate then pulses the aura's x and y scale by speed
 * per step between minScale and maxScale. Start links the effect component to the scene object
 * named "D3eff_manager".
 */
using System.Collections;
using UnityEngine;

public class SlowObj_Base : MonoBehaviour
{
	public enum TrapType
	{
		SLOW,
		STAMINA,
		DUEL
	}

	public SlowObj_Base.TrapType type;

	[SerializeField]
	protected D3new_eff4chara D3newEff4charaBase;

	public float speed;

	public float minScale;

	public float maxScale;

	public Transform auraTrans;

	private float scale;

	private bool _arrow;

	private bool _start;

	private void Start()
	{
		GameObject gameObject = GameObject.Find("D3eff_manager");
		D3newEff4charaBase.eff_manager = gameObject.GetComponent<D3eff_manager>();
		D3newEff4charaBase.eff_trans = gameObject.transform;

		this._arrow = true;
		this._start = false;
		base.StartCoroutine(this.playEff());
	}

	private void FixedUpdate()
	{
		if (!this._start)
		{
			return;
		}

		// The direction flips only after a bound is crossed, so scale overshoots by up to one
		// step. With maxScale 1 and speed 0.1, it starts at 1, rises to 1.1, then falls.
		if (this.minScale > this.scale)
			_arrow = true;
		else if (this.maxScale < this.scale)
			_arrow = false;

		if (this._arrow)
			this.scale += speed;
		else
			this.scale -= speed;

		this.auraTrans.localScale = new Vector3(scale, scale, auraTrans.localScale.z);
	}

	private IEnumerator playEff()
	{
		yield return new WaitForSeconds(1f);
		this.auraTrans.localScale = new Vector3(maxScale, maxScale, auraTrans.localScale.z);
		this.scale = this.maxScale;
		if (this.type == SlowObj_Base.TrapType.SLOW)
		{
			D3newEff4charaBase.special_eff_order("boss", "trap_slow", Vector3.zero, 1, -1f, 1.5f, 0, 0);
		}
		else if (this.type == SlowObj_Base.TrapType.STAMINA)
		{
			D3newEff4charaBase.special_eff_order("boss", "trap_tired", Vector3.zero, -1, -1f, 1.5f, 0, 0);
		}
		else
		{
			D3newEff4charaBase.special_eff_order("boss", "trap_twin", Vector3.zero, 1, -1f, 1.5f, 0, 0);
		}
		this._start = true;
		yield break;
	}
}
