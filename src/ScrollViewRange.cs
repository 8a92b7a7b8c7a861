/*
 * Each frame clamps the panel's clipOffset into [min_X, max_X] and [min_Y, max_Y]; the max checks
 * run last, so if a minimum exceeds its maximum the maximum wins.
 */
using UnityEngine;

public class ScrollViewRange : MonoBehaviour {
    
    public UIPanel panel;
    public float min_X, max_X, min_Y, max_Y;
  
	void Start () { }
	
	// Update is called once per frame
	void Update () {

        if (min_X > panel.clipOffset.x)
            panel.clipOffset = new Vector2(min_X,panel.clipOffset.y);
        if (max_X < panel.clipOffset.x)
            panel.clipOffset = new Vector2(max_X,panel.clipOffset.y);
        if (min_Y > panel.clipOffset.y)
            panel.clipOffset = new Vector2(panel.clipOffset.x,min_Y);
        if (max_Y < panel.clipOffset.y)
            panel.clipOffset = new Vector2(panel.clipOffset.x, max_Y);
	}
}
