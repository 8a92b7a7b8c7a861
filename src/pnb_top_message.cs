using UnityEngine;

/// <summary>
/// One of new_ingame_ui's top messages: start_text shows a text on my_label for a few seconds, then
/// hides it. A new text while one shows takes its place and starts the count again.
/// </summary>
public class pnb_top_message : MonoBehaviour
{
	public UILabel my_label;

	private float show_left;

	void Start()
	{
		if (show_left <= 0f)
			my_label.enabled = false;
	}

	void Update()
	{
		if (show_left <= 0f)
			return;

		show_left -= Time.deltaTime;
		if (show_left <= 0f)
			my_label.enabled = false;
	}

	/// <summary>
	/// show_time is in seconds: 2 for the score messages, 3 for the star message.
	/// </summary>
	public void start_text(int show_time, string data)
	{
		my_label.text = data;
		my_label.enabled = true;
		show_left = show_time;
	}
}
