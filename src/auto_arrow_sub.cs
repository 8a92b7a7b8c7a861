/*
 * Fades a mesh by swapping its whole vertex colour array. Awake builds eleven white arrays sized
 * to the mesh's vertex count, with alpha from 1.0 down to 0 in steps of 0.1, and total_alpha
 * assigns one of them. The starting alpha depends on main_script.work_mode, and check_end hands
 * control back to main_script.next_event.
 */
using UnityEngine;

public class auto_arrow_sub : MonoBehaviour
{
	public MeshFilter my_mesh_filter;
	private Mesh my_mesh;
	
	private Vector3[] vertices;
	
	private Color[] colors_100;
	private Color[] colors_90;	private Color[] colors_80;	private Color[] colors_70;	private Color[] colors_60;	private Color[] colors_50;	private Color[] colors_40;	private Color[] colors_30;	private Color[] colors_20;	private Color[] colors_10;	private Color[] colors_0;
	
	private int i;
	
	public Animation my_ani;
	public auto_arrow_con main_script;
	
	// Use this for initialization
	void Awake()
	{
		// MeshFilter.mesh gives this renderer its own mesh instance, so colour changes here do not
		// alter the shared mesh asset.
		my_mesh = my_mesh_filter.mesh;
		vertices = my_mesh.vertices;
		
		colors_100 = new Color[vertices.Length];
		colors_90=new Color[vertices.Length];
		colors_80=new Color[vertices.Length];
		colors_70=new Color[vertices.Length];
		colors_60=new Color[vertices.Length];
		colors_50=new Color[vertices.Length];
		colors_40=new Color[vertices.Length];
		colors_30=new Color[vertices.Length];
		colors_20=new Color[vertices.Length];
		colors_10=new Color[vertices.Length];
		colors_0 = new Color[vertices.Length];
		
	    i = 0;
		while (i < vertices.Length)
	    {
	        colors_100[i] = new Color(1, 1, 1, 1);
	        colors_90[i] = new Color(1, 1, 1, 0.9f);
			colors_80[i] = new Color(1, 1, 1, 0.8f);
			colors_70[i] = new Color(1, 1, 1, 0.7f);
			colors_60[i] = new Color(1, 1, 1, 0.6f);
			colors_50[i] = new Color(1, 1, 1, 0.5f);
			colors_40[i] = new Color(1, 1, 1, 0.4f);
			colors_30[i] = new Color(1, 1, 1, 0.3f);
			colors_20[i] = new Color(1, 1, 1, 0.2f);
			colors_10[i] = new Color(1, 1, 1, 0.1f);
			colors_0[i] = new Color(1, 1, 1, 0f);
	        i++;
	    }
		
		// main_script must already be assigned here; work mode 1 starts fully transparent and
		// every other mode fully opaque.
		if (main_script.work_mode == 1)
			total_alpha(0);
		else
			total_alpha(100); 
	}
	
	public void check_end()
	{
		main_script.next_event();
	}
	
	/// <summary>
	/// order picks an array only on an exact multiple of ten from 0 to 100; any other value, such
	/// as 55, leaves the mesh colours as they are.
	/// </summary>
	public void total_alpha(int order)
	{
		if (order == 100)
	    {
	        my_mesh.colors = colors_100;
		}
	    else if (order == 90)
	    {
	        my_mesh.colors = colors_90;
		}
		else if (order == 80)
	    {
	        my_mesh.colors = colors_80;
		}
		else if (order == 70)
	    {
	        my_mesh.colors = colors_70;
		}
		else if (order == 60)
	    {
	        my_mesh.colors = colors_60;
		}
		else if (order == 50)
	    {
	        my_mesh.colors = colors_50;
		}
		else if (order == 40)
	    {
	        my_mesh.colors = colors_40;
		}
		else if (order == 30)
	    {
	        my_mesh.colors = colors_30;
		}
		else if (order == 20)
	    {
	        my_mesh.colors = colors_20;
		}
		else if (order == 10)
	    {
	        my_mesh.colors = colors_10;
		}
		else if (order == 0)
	    {
	        my_mesh.colors = colors_0;
		}		
	}
}
