/*
 * Prepares six per-vertex color arrays for the assigned skinned mesh, all white with alpha
 * stepping from 1 down to 0 by 0.2. It writes the fully opaque set onto the shared mesh and turns
 * the object to face backwards about the vertical axis.
 */
using UnityEngine;

public class bg_chara_con : MonoBehaviour {
	
	public Animator my_ani;
	
	public SkinnedMeshRenderer my_mesh;
	Mesh color_mesh;
	Vector3[] vertices;
	Color[] alpha_100;
	Color[] alpha_80;
	Color[] alpha_60;
	Color[] alpha_40;
	Color[] alpha_20;
	Color[] alpha_0;
	
	int i;
	Transform my_transform;
	
	void Start () 
	{
		color_mesh = my_mesh.sharedMesh;
		vertices = color_mesh.vertices;
		alpha_100 = new Color[vertices.Length];
		alpha_80 = new Color[vertices.Length];
		alpha_60 = new Color[vertices.Length];
		alpha_40 = new Color[vertices.Length];
		alpha_20 = new Color[vertices.Length];
		alpha_0 = new Color[vertices.Length];
		for( i = 0 ; i < vertices.Length ; i++ )
		{
			alpha_100[i] = new Color( 1f , 1f , 1f , 1f );
			alpha_80[i] = new Color( 1f , 1f , 1f , 0.8f );
			alpha_60[i] = new Color( 1f , 1f , 1f , 0.6f );
			alpha_40[i] = new Color( 1f , 1f , 1f , 0.4f );
			alpha_20[i] = new Color( 1f , 1f , 1f , 0.2f );
			alpha_0[i] = new Color( 1f , 1f , 1f , 0f );
		}
		color_mesh.colors = alpha_100;
		
		my_transform = this.transform;
		// Resetting to identity first makes the following 180-degree turn absolute rather than
		// added to any rotation the object already had.
		my_transform.localRotation = Quaternion.identity;
		my_transform.Rotate( Vector3.up * 180 );
	}
	
	void Update () 
	{
	}
}
