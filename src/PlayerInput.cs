/*
 * Each frame this turns mouse or touch, on-screen joystick or arrow-key input into four direction
 * flags, one arrow name and a unit axis pair, all stored in static fields for other code to read.
 * The PlayerPrefs key "control_check" picks the source: 1 reads the joystick axes, 2 measures the
 * pointer's offset from a fixed pad centre in a 480 by 854 reference space. In the Windows or
 * macOS editor the arrow keys override both. At the end the pad animation is given the current
 * arrow name, or "off" once the button is released.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour {
	public static inputData _inputData;
	
	public struct inputData
	{
		public bool up;
		public bool down;
		public bool left;
		public bool right;
	}
	
	/// <summary>
	/// Stays null until the first direction is detected, and keeps its last value on frames where
	/// no flag is set.
	/// </summary>
	public static string _inputArrow = null;
	string _beforeInputArrow;
	
	// Input
	public VCAnalogJoystickBase moveJoystick;
	public static bool isJoyInput = false;
	public static float JoyX=0;
	public static float JoyY=0;
	public VCDPadWithButtons moveDPad;
	
	public Transform analogStickImage;
	public static bool isKeyboard=false;
	public static bool unlockInput = false;
	
	public Transform startControllerPos;
	Vector3 startControllerPosition;
	Vector3 touchPosition;
	Vector3 controllerCenterPosition;
	/// <summary>
	/// An offset of 100 reference units maps to 1.0 in currentX or currentY.
	/// </summary>
	float maxX = 100, maxY = 100;
	float currentX = 0, currentY = 0;		
	
	public UISprite analogStickUpImage, analogStickDownImage, analogStickLeftImage, analogStickRightImage;

	public way4_control_pad_type1_con pad_ani_con;
	                          
	void Start() {
		// Both divisions cancel the screen size, so the pad centre is always (240, 85.4) in
		// reference units.
		startControllerPos.localPosition = new Vector3( (Screen.width / (Screen.width/480f)  )*0.5f, (Screen.height / (Screen.height / 854f) )*0.1f, startControllerPos.localPosition.z);
		startControllerPosition = startControllerPos.localPosition;
		unlockInput =false;
		
		isKeyboard = Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor;
	}

	void OnGUI() {
	}
	
	void Update() {
		// While unlockInput is set, every flag and axis is zeroed and the rest is skipped, so the
		// pad animation is not updated either.
		if(unlockInput)
		{
			_inputData.up=false;
			_inputData.down=false;
			_inputData.left=false;
			_inputData.right=false;
			
			JoyY = 0;
			JoyX = 0;
			return;
		}
		
		currentX = 0;
		currentY = 0;
		// With no button held, the offsets stay zero and mode 2 yields no direction.
		touchPosition=startControllerPosition;
		if (Input.GetMouseButton(0)) {

			touchPosition = Input.mousePosition;
			// Example on a 1080 by 1920 screen: a pointer at (780, 400) becomes about (346.7,
			// 177.9), which gives currentX 1.07 and currentY 0.93 and therefore right.
			touchPosition.x =  Input.mousePosition.x / (Screen.width/480f) ;
			touchPosition.y = Input.mousePosition.y / (Screen.height / 854f) ;

			float currentVecX = touchPosition.x - startControllerPosition.x;
			float currentVecY = touchPosition.y - startControllerPosition.y;
			
			currentX = currentVecX / maxX;
			currentY = currentVecY / maxY;			
		}
		
		if(PlayerPrefs.GetInt("control_check")==1)
		{
			// A direction needs that axis beyond 0.3 and strictly larger than the other, so equal
			// axes set no flag.
			_inputData.up		= ((moveJoystick.AxisY >  0.3f) && (Mathf.Abs(moveJoystick.AxisY) > Mathf.Abs(moveJoystick.AxisX))) ? true : false;
			_inputData.down		= ((moveJoystick.AxisY < -0.3f) && (Mathf.Abs(moveJoystick.AxisY) > Mathf.Abs(moveJoystick.AxisX))) ? true : false;
			_inputData.left		= ((moveJoystick.AxisX < -0.3f) && (Mathf.Abs(moveJoystick.AxisX) > Mathf.Abs(moveJoystick.AxisY)) )? true : false;
			_inputData.right	= ((moveJoystick.AxisX >  0.3f) && (Mathf.Abs(moveJoystick.AxisX) > Mathf.Abs(moveJoystick.AxisY)) )? true : false;
		}
		else if(PlayerPrefs.GetInt("control_check")==2)
		{
			// A dead zone below 0.2 applies, and beyond 1.5 (150 units) nothing registers. For any
			// other control_check value the flags keep last frame's values.
			_inputData.up = (currentY < 1.5f && currentY > 0.2f && Mathf.Abs(currentY) > Mathf.Abs(currentX))? true : false;
			_inputData.down = (currentY > -1.5f && currentY < -0.2f && Mathf.Abs(currentY) > Mathf.Abs(currentX)) ? true : false;
			_inputData.left = (currentX > -1.5f && currentX < -0.2f && Mathf.Abs(currentX) > Mathf.Abs(currentY)) ? true : false;
			_inputData.right = (currentX < 1.5f && currentX > 0.2f && Mathf.Abs(currentX) > Mathf.Abs(currentY)) ? true : false;
		}
		
		
		// Keys replace all four flags, even when no key is down.
		if(isKeyboard) {
			_inputData.up		= Input.GetKey( KeyCode.UpArrow) ? true : false;
			_inputData.down		= Input.GetKey( KeyCode.DownArrow) ? true : false;
			_inputData.left		= Input.GetKey( KeyCode.LeftArrow) ? true : false;
			_inputData.right	= Input.GetKey( KeyCode.RightArrow) ? true : false;
		}

		if ( _inputData.up ) {
			_inputArrow = "up";
		} else if ( _inputData.right ) {
			_inputArrow = "right";
		} else if ( _inputData.down ) {
			_inputArrow = "down";
		} else if ( _inputData.left ) {
			_inputArrow = "left";
		}
		
		
		// Only one axis is set, to plus or minus 1, using the same priority of up, right, down,
		// left, so diagonals never appear.
		JoyY = 0;
		JoyX = 0;
		
		analogStickImage.position = moveJoystick.basePart.transform.position;
		
		if ( _inputData.up ) {
			_inputArrow = "up";
			JoyY = 1;
		}
		else if ( _inputData.right ) {
			_inputArrow = "right";
			JoyX = 1;
		}
		else if ( _inputData.down ) {
			_inputArrow = "down";
			JoyY = -1;
		}
		else if ( _inputData.left ) {
			_inputArrow = "left";
			JoyX = -1;
		}
		
		isJoyInput = Input.GetMouseButton(0);
		
		// The pad animation is told when the direction changes, and again while the touch holds it.
		if ( _beforeInputArrow != _inputArrow )
		{
			pad_ani_con.select_way_order(_inputArrow);
		}
		
		_beforeInputArrow = _inputArrow;
		
		// Because _beforeInputArrow was assigned just above, the second condition always holds,
		// and a held direction is resent every frame.
		if(!Input.GetMouseButton(0))
		{
			pad_ani_con.select_way_order("off");
		}
		else if((JoyX!=0||JoyY!=0)&&_beforeInputArrow == _inputArrow)
		{
			pad_ani_con.select_way_order(_inputArrow);
		}
	}
}
