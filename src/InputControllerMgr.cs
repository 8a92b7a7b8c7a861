using UnityEngine;

/// <summary>
/// Classifies a finished mouse/touch press as a swipe: "where" (0 none, 1 left, 2 right, 3 up, 4 down)
/// and "work", and the same swipe by name in dragState, which other scripts read.
/// </summary>
public class InputControllerMgr : MonoBehaviour {

	public static string dragState = "none";

	public float dragDistance;
	
	private int touch_button_id;
	private bool touch_button_down;
	private float touch_scroll_deley;
	private Vector2 touch_start_pos;
	int i;

	private Vector2 temp_pos1;
	private Vector2 temp_pos2;
	private float distance_x;
	private float distance_y;
	private float distance;

	public bool work;
	public int where;

	// Use this for initialization
	void Start () {
		work = false;
		where = 0;
		// Threshold is a tenth of screen height, e.g. 1920 px tall gives 192 px, used for both
		// axes.
		dragDistance = Screen.height/10;
	}
	
	// Update is called once per frame
	void Update () {
		// Input during a level load is ignored so a press cannot carry into the next scene.
		if (Application.isLoadingLevel == true){
			touch_button_down=false;
			return;
		}
		if(Input.GetMouseButtonDown(0)){
			touch_button_down=true;
			touch_start_pos=Input.mousePosition;
		}

		if(Input.GetMouseButtonUp(0) && touch_button_down){
			touch_button_down=false;
			temp_pos1 = new Vector2 (touch_start_pos.x,0);
			temp_pos2 = new Vector2 (Input.mousePosition.x,0);
			distance_x = Vector2.Distance(temp_pos1,temp_pos2);
			
			temp_pos1 = new Vector2 (0,touch_start_pos.y);
			temp_pos2 = new Vector2 (0,Input.mousePosition.y);
			distance_y = Vector2.Distance(temp_pos1,temp_pos2);
			
			// The larger axis decides the direction; a tie counts as horizontal.
			if(distance_x >= distance_y){
				// Start minus end, so a leftward swipe gives a positive distance and sets where to
				// 1.
				distance = (touch_start_pos - (Vector2)Input.mousePosition).x;
				if(distance > dragDistance){
					where = 1;
					work = true;
				}
				else if(distance < -dragDistance){
					where = 2;
					work = true;
				}
				else{
					where = 0;
					work = false;
				}
			}
			else{
				// Start minus end on y: dragging downward is positive and gives 4, upward gives 3.
				distance = (touch_start_pos - (Vector2)Input.mousePosition).y;
				if(distance > dragDistance){
					where = 4;
					work = true;
				}
				else if(distance < -dragDistance){
					where = 3;
					work = true;
				}
				else{
					where = 0;
					work = false;
				}
			}
			dragState = new string[] { "none", "left", "right", "up", "down" }[where];
		}
	}
}
