using UnityEngine;

/// <summary>
/// One of pnb_ball_control's movers. move_order flies this object, with ball_sprite on it, in a
/// straight line from one interface point to another; stop_order plays one of the slot particles at
/// a point. Points are local positions under this object's parent (the slot particles sit under
/// the same parent), in interface units from the bottom-left.
/// </summary>
public class pnb_ball_mover : MonoBehaviour
{
	public UISprite ball_sprite;			// 날아가는 스프라이트
	public ParticleSystem[] stop_parti;		// stop_order 의 slot 0~8
	public float move_time = 0.5f;			// 출발점에서 목표까지 걸리는 시간

	private Vector3 from_pos;
	private Vector3 to_pos;
	private float move_timer;
	private bool moving;

	void Start()
	{
		if (!moving)
			ball_sprite.enabled = false;
	}

	void Update()
	{
		if (!moving)
			return;

		move_timer += Time.deltaTime;
		float rate = move_time > 0f ? Mathf.Clamp01(move_timer / move_time) : 1f;
		transform.localPosition = Vector3.Lerp(from_pos, to_pos, rate);

		// Arrived: the sprite hides on its target.
		if (rate >= 1f)
		{
			moving = false;
			ball_sprite.enabled = false;
		}
	}

	/// <summary>
	/// kind is always "sprite" and moveType 1 (a straight line); item is the sprite's name
	/// (to_stemina, to_player, score_plus, alive, star_plus). A new order drops the running flight
	/// and starts from its own point.
	/// </summary>
	public void move_order(string kind, string item, Vector3 from, Vector3 to, int amount, int moveType)
	{
		from_pos = from;
		to_pos = to;
		move_timer = 0f;
		moving = true;

		transform.localPosition = from;
		ball_sprite.spriteName = item;
		ball_sprite.enabled = true;
	}

	/// <summary>
	/// kind is always "particle"; the slot picks the effect (eff_name only names it). A slot that is
	/// still playing starts again at the new point.
	/// </summary>
	public void stop_order(string kind, string eff_name, Vector3 pos, int slot)
	{
		stop_parti[slot].transform.localPosition = pos;
		stop_parti[slot].Stop();
		stop_parti[slot].Play();
	}
}
