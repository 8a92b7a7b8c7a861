/*
 * Reads a skinned mesh's vertices at start, builds two ten-point coordinate tables, chooses one by
 * mesh_checker and prints its points to the console. RecalculateBounds refreshes the mesh's bounds
 * from the vertices the mesh currently holds.
 */
using UnityEngine;

public class mesh_changer : MonoBehaviour
{
public bool mesh_checker;

private Transform my_transform;
private Animation my_ani;
public SkinnedMeshRenderer my_mesh_filter;
private Mesh my_mesh;
private Vector3[] vertices;
private Color[] colors;
private int i;
private Vector3[] vertices_set1;
private Vector3[] vertices_set2;

void Start ()
{
	    my_transform = transform;
    	    my_ani = GetComponent<Animation>();
            my_mesh = my_mesh_filter.sharedMesh;
            vertices = my_mesh.vertices;
            colors = new Color[vertices.Length];

	    // This call must come before the branch below, which reads vertices_set1 or vertices_set2;
	    // those tables stay null until it runs.
	    vertices_set();

	    if(mesh_checker)
	    {
	    	    vertices = vertices_set1;
	    	    my_mesh.RecalculateBounds();
		 for(i=0;i<vertices.Length;i++)
		 {
		     // Each line prints as, for example, "0 = ( -1.43655 , -0.04602 , 0 )" for the first
		     // point of the first table.
		     print(i+" = ( "+vertices[i].x+" , "+vertices[i].y+" , "+vertices[i].z+" )");
		 }
	    }
	    else
	    {
	    	    vertices = vertices_set2;
	    	    my_mesh.RecalculateBounds();
		 for(i=0;i<vertices.Length;i++)
		 {
		     print(i+" = ( "+vertices[i].x+" , "+vertices[i].y+" , "+vertices[i].z+" )");
		 }
	    }
}

void Update ()
{
}

/// <summary>
/// Both tables hold ten points with z of 0. Entries 2 to 4 and 6 to 9 are equal in the two tables,
/// while entries 0, 1 and 5 differ.
/// </summary>
void vertices_set()
{
		vertices_set1 = new Vector3[10];
		vertices_set1[0] = new Vector3(-1.43655f,-0.04602f,0f);
		vertices_set1[1] = new Vector3(2.69358f,-1.04025f,0f);
		vertices_set1[2] = new Vector3(3.565943f,-0.0552f,0f);
		vertices_set1[3] = new Vector3(1.2423f,-1.03626f,0f);
		vertices_set1[4] = new Vector3(-4.983068f,0.9400951f,0f);
		vertices_set1[5] = new Vector3(5.39718f,0.93057f,0f);
		vertices_set1[6] = new Vector3(-4.983068f,2.899312f,0f);
		vertices_set1[7] = new Vector3(5.39727f,2.908838f,0f);
		vertices_set1[8] = new Vector3(-4.983068f,4.75494f,0f);
		vertices_set1[9] = new Vector3(5.397352f,4.7547f,0f);

		vertices_set2 = new Vector3[10];
		vertices_set2[0] = new Vector3(-3.43655f,-3.04602f,0f);
		vertices_set2[1] = new Vector3(302.69357f,-301.04025f,0f);
		vertices_set2[2] = new Vector3(3.565943f,-0.0552f,0f);
		vertices_set2[3] = new Vector3(1.2423f,-1.03626f,0f);

		vertices_set2[4] = new Vector3(-4.983068f,0.9400951f,0f);
		vertices_set2[5] = new Vector3(6005.3970f,6000.9307f,0f);
		vertices_set2[6] = new Vector3(-4.983068f,2.899312f,0f);
		vertices_set2[7] = new Vector3(5.39727f,2.908838f,0f);
		vertices_set2[8] = new Vector3(-4.983068f,4.75494f,0f);
		vertices_set2[9] = new Vector3(5.397352f,4.7547f,0f);
}
}
