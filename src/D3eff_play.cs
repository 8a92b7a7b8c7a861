using UnityEngine;
using System.Globalization;

public class D3eff_play : MonoBehaviour {
	public string ani_name = "hit_eff1"; //유니티 아틀라스에서 준 이름

	// 바뀌어야 할 기본 정보
	public TextAsset ani_txt;

	// 개별 이펙트 조건 키
	private Transform my_transform;
	private Transform sub_transform;
	public GameObject sub_object;
	
	public Transform real_parent; // 원래 부모 잊어먹지 말자

	public bool work;
	public bool work_ready;

	// 애니 핵심 변수
	public int ani_total;
	public string[] ani_frame_data;

	public bool ani_start;

	private float playtime;
	private float next_time;
	private int now_number;

	private Quaternion reset_rot;

	// roop 처리
	public bool ani_roop;
	public bool ani_roop_limit;
	public float ani_end_time;

	// follow 처리
	public bool follow;
	public Transform follow_target;
	public Vector3 follow_pos;

	public float add_angle;

	// 별도 렌더
	public Renderer my_render;
	private Mesh mesh;
	private Vector3[] vertices;
	private Vector2[] uvs;
	private Color temp_color;
	private Color[] target_color;
	private int temp_alpha;

	// 시작 시간
	public float wait_time;

	//* ********************************************* start
	private void Start (){
		my_transform = transform; // 이펙트의 트랜스폼
		// The effect prefab needs a child named 3d_plan holding the renderer and mesh.
		sub_transform = transform.Find("3d_plan"); // 자식
		sub_object = sub_transform.gameObject; // 서브 오브젝트 판단

		// 별도 렌더(알파를 지원하는)
		my_render = sub_object.GetComponent<Renderer>();

		// 기본 상태
		my_render.enabled = false;
		ani_roop = false;
		ani_roop_limit = false;
		ani_end_time = 0;
		follow = false;
		follow_target = null;
		follow_pos = new Vector3(0.0f, 0.0f, 0.0f);

		// 개별 처리 모듈들 가져오기
		set_effect("reset");

		// 메쉬 부속품
		mesh = sub_object.GetComponent<MeshFilter>().mesh;
		vertices = mesh.vertices;
		// One UV per mesh vertex; the frame data writes four, so the mesh is assumed to be a
		// four-vertex quad.
		uvs = new Vector2[vertices.Length];
		reset_rot = Quaternion.identity;

		// 칼라값 조정
		target_color = new Color[4];
		target_color[0] =  new Color( 1f,  1f,  1f,  1f);
		target_color[1] =  new Color( 1f,  1f,  1f,  1f);
		target_color[2] =  new Color( 1f,  1f,  1f,  1f);
		target_color[3] =  new Color( 1f,  1f,  1f,  1f);

	}//* ------------------------------------------ start

	//* ************************************************ update
	private void Update (){
		if( work ){ // 작동 중이라면
			ani_play();
			if( follow ){
				if( follow_target != null ){
					my_transform.position = follow_target.position + follow_pos;
				}// if end
			}// if end
		}else{ // 작동 종료
			// work_ready hides the renderer once when work is switched off from outside, without
			// effect_stop.
			if( work_ready ){
				my_render.enabled = false;
				work_ready = false;
			}
			return;
		}// if end
	}//* --------------------------------------- update

	//* ********************************** ani_play
	private void ani_play(){
		//* ************* 기본 설정
		if ( !work_ready ){ // 초기 장비 설정
			my_render.enabled = false;
			ani_start = false;
			work_ready = true;
		}

		//* ************* 초기화
		if( !ani_start){ // 애니 처음 시작
			ani_start = true;
			now_number = 0;
			// next_time 0 makes the first frame draw on the very next update.
			if( wait_time == 0){
				next_time = 0;
			}else{// wait_time
				next_time = Time.timeSinceLevelLoad + wait_time;
			}// wait_time
			playtime = 0;
		}// if end

		//* ************* 이하 실제 재생 부분
		if( now_number < ani_total ){ // 인잰
			playtime = Time.timeSinceLevelLoad;
			if( playtime >= next_time){
				// Each frame line is comma separated: field 0 is the frame duration in seconds,
				// 1-8 the four UV corners, 10-12 scale, 14-16 position, 18-20 Euler angles, and
				// 22-25 an optional RGBA colour used only when there are at least 26 fields.
				string[] temp = ani_frame_data[now_number].Split( ","[0] );

				if( now_number < ani_total){ // 인출

					float t1 = float.Parse (temp[0], CultureInfo.InvariantCulture);
					next_time = playtime + t1;
					
					uvs[0] = new Vector2( float.Parse(temp[1], CultureInfo.InvariantCulture), float.Parse(temp[2], CultureInfo.InvariantCulture));
					// UV corners are read in the order 1-2, 7-8, 3-4, 5-6 to match the quad's
					// vertex order.
					uvs[1] = new Vector2( float.Parse(temp[7], CultureInfo.InvariantCulture), float.Parse(temp[8], CultureInfo.InvariantCulture));
					uvs[2] = new Vector2( float.Parse(temp[3], CultureInfo.InvariantCulture), float.Parse(temp[4], CultureInfo.InvariantCulture));
					uvs[3] = new Vector2( float.Parse(temp[5], CultureInfo.InvariantCulture), float.Parse(temp[6], CultureInfo.InvariantCulture));
					mesh.uv = uvs;

					// 모습 처리(스케일, 위치, 각도)
					if( temp.Length < 26){
						temp_color = new Color( 1f, 1f, 1f, 1f);
					}else{
						temp_color = new Color( float.Parse(temp[22], CultureInfo.InvariantCulture), float.Parse(temp[23], CultureInfo.InvariantCulture), float.Parse(temp[24], CultureInfo.InvariantCulture), float.Parse(temp[25], CultureInfo.InvariantCulture));
					}// if end

					target_color[0] = temp_color;
					target_color[1] = temp_color;
					target_color[2] = temp_color;
					target_color[3] = temp_color;
					mesh.colors = target_color;
					
					sub_transform.localScale = new Vector3( float.Parse(temp[10], CultureInfo.InvariantCulture), float.Parse(temp[11], CultureInfo.InvariantCulture), float.Parse(temp[12], CultureInfo.InvariantCulture));
					sub_transform.localPosition = new Vector3( float.Parse(temp[14], CultureInfo.InvariantCulture), float.Parse(temp[15], CultureInfo.InvariantCulture), float.Parse(temp[16], CultureInfo.InvariantCulture));
					// add_angle is added to the z rotation of every frame.
					my_transform.localEulerAngles = new Vector3( float.Parse(temp[18], CultureInfo.InvariantCulture), float.Parse(temp[19], CultureInfo.InvariantCulture), float.Parse(temp[20], CultureInfo.InvariantCulture) + add_angle);
					
					if( my_render.enabled == false){
						my_render.enabled = true;
					} // if end
				}// if end
				
				now_number = now_number + 1;
			} // if end

			// ani_roop_limit
			if( ani_roop && ani_roop_limit && ani_end_time<=playtime){
				effect_stop();
			}//if end

		}else{ // 종료
			// Looping restarts from frame 0 immediately by zeroing next_time.
			if( ani_roop ){
				now_number = 0;
				next_time = 0;
				playtime = 0;
			}else{
				effect_stop();
			}// if end
		}// if end
	}//* ----------------------------------- ani_play

	//* *********************************** effect_reset
	public void set_effect( string command ){
		if( command == "reset" ){
			// Empty lines, such as the one after a trailing newline, are not counted as frames.
			ani_frame_data = ani_txt.text.Split(new char[]{ "\n"[0] }, System.StringSplitOptions.RemoveEmptyEntries);
			ani_total = ani_frame_data.Length;
		} // if end
	}//* ------------------------------------- effect_reset
	

	//* *********************************** effect_stop
	public void effect_stop(){ // 종료
		// Returning to real_parent lets the manager's pool own the effect again after it was
		// detached or attached elsewhere.
		my_transform.parent = real_parent;
		my_render.enabled = false;

		work = false;
		work_ready = false;

		ani_start = false;

		ani_roop = false;
		ani_roop_limit = false;
		ani_end_time = 0;

		follow = false;
		follow_target = null;
		follow_pos = new Vector3(0.0f, 0.0f, 0.0f);
	}//* ------------------------------------- effect_stop

}
