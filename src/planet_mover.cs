/*
 * Places a planet in one of five slots, -2 to 2, each with a fixed local position and scale. It
 * steps between slots by playing "back_N" or "front_N" Animation clips. Start caches the transform
 * and the mesh and sizes a vertex-colour array to it, then applies the starting slot from mypos.
 * Slot 0 is centred at full size and gets full-brightness vertex colours; the other slots get
 * darkened ones. With testkey set, q and w step back and front for testing.
 */
using UnityEngine;

public class planet_mover : MonoBehaviour
{
	public bool testkey;
	public Animation my_ani;
	public Transform my_transform;
	public MeshFilter planet_mesh_filter;
	private Mesh planet_mesh;
	private Vector3[] vertices;
	private Color[] colors;
	public D3new_eff4chara my_effect;
	string sub_name = "none";
	int i;
	int temp_int;
	int temp_int2;
	float temp_float;
	float temp_float2;

	public int mypos;
	public bool lock_area = true;
	public int my_backlimit = 2;
	public int my_frontlimit = -2;
	/// <summary>
	/// These clamp mypos after each step. They are separate from the editable my_backlimit and
	/// my_frontlimit, which decide whether a step happens at all.
	/// </summary>
	int mypos_backlimit = 2;
	int mypos_frontlimit = -2;

	void Start () {
		my_transform = this.transform;
		planet_mesh = planet_mesh_filter.mesh;
		vertices = planet_mesh.vertices;
		colors = new Color[vertices.Length];
		set_planet_pos(mypos);
	}
	
	void Update () {
		if(testkey){
			if(Input.GetKeyDown("q")){
				planet_move("back");
			}
			else if(Input.GetKeyDown("w")){
				planet_move("front");
			}
		}
	}

	void eff_planet(string order){
		if(order == "active_planet"){
		}
	}

	/// <summary>
	/// With lock_area set, alpha is dat1*0.5 and grey is dat1*0.4, so an input of 1 gives grey 0.4
	/// and alpha 0.5. Without lock_area, both equal dat1.
	/// </summary>
	void change_dark_planet(float dat1){
		if(dat1 == 1){
			if(lock_area){
				temp_float = dat1 * 0.5f;
				temp_float2 = dat1 * 0.4f;
			}
			else{
				temp_float = dat1;
				temp_float2 = dat1;
			}
		}
		else{
			if(lock_area){
				temp_float = dat1 * 0.5f;
				temp_float2 = dat1 * 0.4f;
			}
			else{
				temp_float = dat1;
				temp_float2 = dat1;
			}
		}

		// Only indices 0 to 3 are written, so the mesh needs at least four vertices. Vertices 1
		// and 3 always keep alpha 1.
		colors[0] = new Color(temp_float2,temp_float2,temp_float2,temp_float);
		colors[1] = new Color(temp_float2,temp_float2,temp_float2,1);
		colors[2] = new Color(temp_float2,temp_float2,temp_float2,temp_float);
		colors[3] = new Color(temp_float2,temp_float2,temp_float2,1);
		// The array must be assigned back to the mesh; writing into colors alone leaves the mesh
		// unchanged.
		planet_mesh.colors = colors;
	}
	
	public void planet_move(string type){
		if(type == "back"){
			// For example, from mypos 1 with my_backlimit 2, mypos becomes 2 and "back_2" plays.
			// At 2, the method returns without playing anything.
			if(mypos >= my_backlimit) return;
			mypos++;
			if(mypos >= mypos_backlimit) mypos = mypos_backlimit;
			my_ani.Play("back_" + mypos);
		}
		else{
			if(mypos <= my_frontlimit) return;
			mypos--;
			if(mypos <= mypos_frontlimit) mypos = mypos_frontlimit;
			my_ani.Play("front_" + mypos);
		}
	}

	/// <summary>
	/// Values outside -2 to 2 match no branch, leaving the transform, colours and mypos unchanged.
	/// Every slot uses z = -6.
	/// </summary>
	public void set_planet_pos(int pos_no){

		if(pos_no == -2){
			my_transform.localPosition = new Vector3(14f, 4f, -6f);
			my_transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			change_dark_planet(0f);
			mypos = pos_no;
		}
		else if(pos_no == -1){
			my_transform.localPosition = new Vector3(7f, 2f, -6f);
			my_transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			change_dark_planet(0f);
			mypos = pos_no;
		}
		else if(pos_no == 0){
			my_transform.localPosition = new Vector3(0f, 0f, -6f);
			my_transform.localScale = new Vector3(1f, 1f, 1f);
			change_dark_planet(1.0f);
			mypos = pos_no;
		}
		else if(pos_no == 1){
			my_transform.localPosition = new Vector3(-7f, 2f, -6f);
			my_transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			change_dark_planet(0f);
			mypos = pos_no;
		}
		else if(pos_no == 2){
			my_transform.localPosition = new Vector3(-14f, 4f, -6f);
			my_transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			change_dark_planet(0f);
			mypos = pos_no;
		}
	}
}
