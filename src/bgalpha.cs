/*
 * Tints the first four vertices of this object's mesh at half alpha, giving two pairs of colours,
 * and needs at least four vertices.
 */
using UnityEngine;

public class bgalpha : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = mesh.vertices;
		Color[] colors = new Color[vertices.Length];
		
		colors[0] = new Color(0.573f, 1f, 0.824f, 0.5f);
		colors[1] = new Color(0.573f, 1f, 0.824f, 0.5f);
		colors[2] = new Color(0.796f, 1f, 0.404f, 0.5f);
		colors[3] = new Color(0.796f, 1f, 0.404f, 0.5f);
		
		mesh.colors = colors;
	}
}
