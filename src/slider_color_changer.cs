/*
 * Each frame, tints a UI sprite along a color ramp, driven by the slider on the same object.
 */
using UnityEngine;

public class slider_color_changer : MonoBehaviour
{

    public UISprite sprite;
    public Color[] colors = new Color[]{
						Color.red,
						Color.yellow,
						Color.yellow,
						Color.yellow,
						Color.green,
						Color.green};

    private UISlider mSlider;


    void Start()
    {
        mSlider = GetComponent<UISlider>();
        // Runs once here so the color is right before the first frame.
        Update();
    }

    void Update()
    {
        if (sprite == null || colors.Length == 0) return;
        float val = mSlider.value;


        // Scales the 0 to 1 value onto the ramp. With six colors, 0.5 gives 2.5, blending
        // colors[2] and colors[3] halfway; 1 gives index 5, the last color; a negative index keeps
        // colors[0].
        val *= (colors.Length - 1);
        int index = Mathf.FloorToInt(val);
        Color c = colors[0];



        if (index >= 0)
        {

            if (index + 1 < colors.Length)
            {
                float diff = val - index;
                c = Color.Lerp(colors[index], colors[index + 1], diff);
            }
            else if (index < colors.Length)
            {

                c = colors[index];

            }
            else
            {
                c = colors[colors.Length - 1];
            }
        }

        sprite.color = c;
    }
}
