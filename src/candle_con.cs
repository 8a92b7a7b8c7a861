/*
 * Controls a candle made of body, flame and shadow renderers. It shows or hides all three
 * together, swaps the body and flame texture from my_tex, and plays Animation clips named
 * "candle_" plus an order string. Start shows the candle with texture 0. With testkey set, the
 * keys z, x, c and v send test orders.
 */
using UnityEngine;

public class candle_con : MonoBehaviour
{
	public MeshRenderer my_mesh;
	public SkinnedMeshRenderer fire_mesh;
	public MeshRenderer shadow_mesh;
	public Animation my_ani;
	public bool testkey;
	public bool dead;
	public Texture[] my_tex;

	void Start () {
		change_show(1);
		change_col(0);
	}
	
	void Update () {
		if(testkey){
			if(Input.GetKeyDown("z")){
				candle_order("idle");
			}
			else if(Input.GetKeyDown("x")){
				candle_order("turn");
			}
			else if(Input.GetKeyDown("c")){
				candle_order("get");
			}
			else if(Input.GetKeyDown("v")){
				candle_order("alive");
			}
		}
	}

	public void change_col(int order){
		// my_tex[order] must be a valid index. Start and every candle_order use index 0.
		my_mesh.material.SetTexture("_MainTex", my_tex[order]);
		fire_mesh.material.SetTexture("_MainTex",my_tex[order]);
	}

	public void change_show(int order){
		if(order == 0){
			my_mesh.enabled = false;
			fire_mesh.enabled = false;
			shadow_mesh.enabled = false;
		}
		else{
			my_mesh.enabled = true;
			fire_mesh.enabled = true;
			shadow_mesh.enabled = true;
		}
	}

	public void candle_order(string order){
		// "alive" maps to the idle clip rather than to a "candle_alive" clip. Every other order
		// gets the prefix directly, so "turn" plays "candle_turn".
		if(order == "alive"){
			change_show(1);
			change_col(0);
			my_ani.Play("candle_idle");
		}
		else{
			change_show(1);
			change_col(0);
			my_ani.Play("candle_" + order);
		}
	}
}
