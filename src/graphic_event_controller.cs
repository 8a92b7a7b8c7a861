/*
 * Holds the shared scene state (weather, emotion, the ok and no counters) and a color palette; the
 * other scripts find this object by name and poll it every physics step.
 */
using UnityEngine;

[System.Serializable]
public class graphic_colors
{
		public Color sun_sunny;
		public Color sun_night;
		public Color sky_sunny_top;
		public Color sky_sunny_down;
		public Color sky_night_top;
		public Color sky_night_down;
		public Color cl_sunny;
		public Color cl_night;
		public Color all_sunny;
		public Color all_night;
}

public class graphic_event_controller : MonoBehaviour
{
public string weather ="sunny";
/*weather 可以選擇 sunny night*/
public string emotion ="normal";
/*emotion 可以選擇 normal happy irritable big_happy sorrowful*/
public int ok_number;
public int no_number;
/*ok_number是指answer ok才會是1增加 no_number是指answer no才會是1增加*/
public graphic_colors graphic_colors;

void Start()
{
weather ="sunny";
emotion ="normal";
ok_number = 0;
}

/// <summary>
/// Any value other than sunny, including night, becomes sunny.
/// </summary>
public void Update_Weather()
{
	if(weather == "sunny") {
		weather = "night";
	}else {
		weather = "sunny";
	}
}

/// <summary>
/// Setting night and then toggling always leaves the weather at sunny; pollers see this only if
/// their cached value differs.
/// </summary>
public void Init_Weather()
{
weather = "night";
Update_Weather();
}
}
