/*
 * Drives the "_RenderBehindColor" of the renderer's first material through a per-frame state
 * machine whose state is shared through the PlayerPrefs key "bgfood_color", so other code can set
 * a mode by writing that key. Modes 11 and 10 drift slowly back and forth between two blues. Modes
 * 1, 2 and 3 snap quickly to red, yellow or green, then hand over to mode 0, which returns to the
 * base blue and resumes mode 11.
 */
using UnityEngine;

public class food_color_changer : MonoBehaviour
{
	public bool color_key;
	
	public Material my_mat;
	/// <summary>
	/// 99 leaves the colour untouched; a value with no branch below also freezes it.
	/// </summary>
	public int mode = 99;
	
	int target_mode;
	
	Color color01;
	Color color02;
	
	Color color1;
	Color color2;
	Color color3;

	Color temp_color1;
	Color temp_color2;
	float temp_time;

	void Start()
	{
		color01 = new Color(0.3333f, 0.6157f, 0.8941f, 1f); //blue
		color02 = new Color(0.3333f, 0.9f,    0.8941f, 1f);
		
		color1 = Color.red;
		color2 = Color.yellow;
		color3 = Color.green;
		my_mat = transform.GetComponent<Renderer>().materials[0];
		my_mat.SetColor("_RenderBehindColor", color01);

		// Start overwrites any stored mode, so each scene begins in the slow blue cycle.
		PlayerPrefs.SetInt("bgfood_color", 11);
		mode = 11;
	}
	
	void Update()
	{
		if(color_key == true)
		{
			// Debug keys a, s and d request modes 1, 2 and 3 when color_key is set.
			if(Input.GetKeyDown("a"))
			{
				PlayerPrefs.SetInt("bgfood_color", 1);
			}
			if(Input.GetKeyDown("s"))
			{
				PlayerPrefs.SetInt("bgfood_color",2);
			}
			if(Input.GetKeyDown("d"))
			{
				PlayerPrefs.SetInt("bgfood_color",3);
			}       
		}
		target_mode = PlayerPrefs.GetInt("bgfood_color");

		if(target_mode != mode)
		{
			mode = target_mode;
			PlayerPrefs.SetInt("bgfood_color", mode);
		}
		
		if(mode != 99)
		{
			if(mode == 0)
			{
				temp_color2 = my_mat.GetColor("_RenderBehindColor");
				// Each frame moves 20% of the remaining distance, with no deltaTime, so speed
				// depends on frame rate.
				temp_color1 = Color.Lerp(temp_color2, color01, 0.2f);
				my_mat.SetColor("_RenderBehindColor", temp_color1);
				// Distance is measured on the colour from before this frame's step, across RGB
				// only.
				if(Vector3.Distance(new Vector3(temp_color2.r, temp_color2.g, temp_color2.b), new Vector3(color01.r, color01.g, color01.b)) < 0.2f)
				{
					PlayerPrefs.SetInt("bgfood_color", 11);
					mode = 11;
				}
			}
			else if(mode == 10)
			{
				temp_color2 = my_mat.GetColor("_RenderBehindColor");
				// At 0.8% per frame the gap shrinks slowly, and this branch ends only under 0.01,
				// a tighter bound than the 0.05 that ends mode 11.
				temp_color1 = Color.Lerp(temp_color2, color01, 0.008f);
				my_mat.SetColor("_RenderBehindColor", temp_color1);
				if(Vector3.Distance(new Vector3(temp_color2.r, temp_color2.g, temp_color2.b), new Vector3(color01.r, color01.g, color01.b)) < 0.01f)
				{
					PlayerPrefs.SetInt("bgfood_color", 11);
					mode = 11;
				}
			}
			else if(mode == 11)
			{
				temp_color2 = my_mat.GetColor("_RenderBehindColor");
				temp_color1 = Color.Lerp(temp_color2, color02, 0.008f);
				my_mat.SetColor("_RenderBehindColor", temp_color1);
				if(Vector3.Distance(new Vector3(temp_color2.r, temp_color2.g, temp_color2.b), new Vector3(color02.r, color02.g, color02.b)) < 0.05f)
				{
					PlayerPrefs.SetInt("bgfood_color", 10);
					mode = 10;
				}
			}
			else if(mode == 1)
			{
				temp_color2 = my_mat.GetColor("_RenderBehindColor");
				temp_color1 = Color.Lerp(temp_color2, color1, 0.2f);
				my_mat.SetColor("_RenderBehindColor", temp_color1);
				// From a distance of 1, steps of 20% fall under 0.2 after about eight frames.
				if(Vector3.Distance(new Vector3(temp_color2.r, temp_color2.g, temp_color2.b), new Vector3(color1.r, color1.g, color1.b)) < 0.2f)
				{
					PlayerPrefs.SetInt("bgfood_color", 0);
					mode = 0;
				}
			}
			else if(mode == 2)
			{
				temp_color2 = my_mat.GetColor("_RenderBehindColor");
				temp_color1 = Color.Lerp(temp_color2, color2, 0.2f);
				my_mat.SetColor("_RenderBehindColor", temp_color1);
				if(Vector3.Distance(new Vector3(temp_color2.r, temp_color2.g, temp_color2.b), new Vector3(color2.r, color2.g, color2.b)) < 0.2f)
				{
					PlayerPrefs.SetInt("bgfood_color", 0);
					mode = 0;
				}
			}
			else if(mode == 3)
			{
				temp_color2 = my_mat.GetColor("_RenderBehindColor");
				temp_color1 = Color.Lerp(temp_color2, color3, 0.2f);
				my_mat.SetColor("_RenderBehindColor", temp_color1);
				if(Vector3.Distance(new Vector3(temp_color2.r, temp_color2.g, temp_color2.b), new Vector3(color3.r, color3.g, color3.b)) < 0.2f)
				{
					PlayerPrefs.SetInt("bgfood_color", 0);
					mode = 0;
				}
			}
		}
	}
}
