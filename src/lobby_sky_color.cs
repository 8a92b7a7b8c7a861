/*
 * Colours a sky mesh from three colours and fades between preset triples. Awake starts now_color
 * and target_color at area_color and, unless not_set_color is set, paints it at once.
 * sky_color_order only swaps in a new target and raises color_change_start, letting FixedUpdate
 * ease toward it, while sky_color_order_now paints the target immediately. change_color writes the
 * triple onto fixed vertex indices and pushes the array to the mesh.
 */
using UnityEngine;

public class lobby_sky_color : MonoBehaviour {

    public bool testkey;

    public bool not_set_color;

    public Color[] area_color;
    public Color[] stage_color;

    public Color[] area_01_color;
    public Color[] area_02_color;
    public Color[] area_03_color;
    
    public MeshFilter my_mesh_filter;

    Mesh my_mesh;
    Vector3[] vertices;
    Color[] colors;

    int i;

    bool color_change_start;

    Color[] now_color;
    Color[] target_color;

    void Awake() {
        // mesh rather than sharedMesh, so colour changes stay on this renderer's copy.
        my_mesh = my_mesh_filter.mesh;
        vertices = my_mesh.vertices;
        // A new colour array starts all zero, so vertices past index 13 stay transparent black.
        colors = new Color[vertices.Length];

        now_color = new Color[3];
        // Each preset array needs at least three entries.
        now_color[0] = area_color[0];
        now_color[1] = area_color[1];
        now_color[2] = area_color[2];

        target_color = new Color[3];
        target_color[0] = area_color[0];
        target_color[1] = area_color[1];
        target_color[2] = area_color[2];

        if (!not_set_color) {
            change_color(area_color[0], area_color[1], area_color[2]);
        }
    }

    public void sky_color_order(string order) {
        // Orders matching no preset name are ignored. now_color is left as is, so a new fade
        // starts from whatever colours are showing.
        if (order == "area_color") {
            target_color = new Color[3];
            target_color[0] = area_color[0];
            target_color[1] = area_color[1];
            target_color[2] = area_color[2];

            color_change_start = true;
        }
        else if (order == "stage_color") {
            target_color = new Color[3];
            target_color[0] = stage_color[0];
            target_color[1] = stage_color[1];
            target_color[2] = stage_color[2];

            color_change_start = true;
        }
        else if (order == "area_01_color") {
            target_color = new Color[3];
            target_color[0] = area_01_color[0];
            target_color[1] = area_01_color[1];
            target_color[2] = area_01_color[2];

            color_change_start = true;
        }
        else if (order == "area_02_color") {
            target_color = new Color[3];
            target_color[0] = area_02_color[0];
            target_color[1] = area_02_color[1];
            target_color[2] = area_02_color[2];

            color_change_start = true;
        }
        else if (order == "area_03_color") {
            target_color = new Color[3];
            target_color[0] = area_03_color[0];
            target_color[1] = area_03_color[1];
            target_color[2] = area_03_color[2];

            color_change_start = true;
        }
    }

    /// <summary>
    /// now_color is also set here, so a later or running fade continues from the snapped
    /// colours rather than the previous ones.
    /// </summary>
    public void sky_color_order_now(string order) {
        if (order == "area_color") {
            target_color = new Color[3];
            target_color[0] = area_color[0];
            target_color[1] = area_color[1];
            target_color[2] = area_color[2];

            now_color = (Color[])target_color.Clone();
            change_color(area_color[0], area_color[1], area_color[2]);
        }
        else if (order == "stage_color") {
            target_color = new Color[3];
            target_color[0] = stage_color[0];
            target_color[1] = stage_color[1];
            target_color[2] = stage_color[2];

            now_color = (Color[])target_color.Clone();
            change_color(stage_color[0], stage_color[1], stage_color[2]);
        }
        else if (order == "area_01_color") {
            target_color = new Color[3];
            target_color[0] = area_01_color[0];
            target_color[1] = area_01_color[1];
            target_color[2] = area_01_color[2];

            now_color = (Color[])target_color.Clone();
            change_color(area_01_color[0], area_01_color[1], area_01_color[2]);
        }
        else if (order == "area_02_color") {
            target_color = new Color[3];
            target_color[0] = area_02_color[0];
            target_color[1] = area_02_color[1];
            target_color[2] = area_02_color[2];

            now_color = (Color[])target_color.Clone();
            change_color(area_02_color[0], area_02_color[1], area_02_color[2]);
        }
        else if (order == "area_03_color") {
            target_color = new Color[3];
            target_color[0] = area_03_color[0];
            target_color[1] = area_03_color[1];
            target_color[2] = area_03_color[2];

            now_color = (Color[])target_color.Clone();
            change_color(area_03_color[0], area_03_color[1], area_03_color[2]);
        }
    }

    void FixedUpdate() {
        // Keys 1 to 3 snap to the three area presets when testkey is on.
        if (testkey) {
            if (Input.GetKeyDown("1")) {
                sky_color_order_now("area_01_color");
            }
            else if (Input.GetKeyDown("2")) {
                sky_color_order_now("area_02_color");
            }
            else if (Input.GetKeyDown("3")) {
                sky_color_order_now("area_03_color");
            }
        }

        if (color_change_start) {
            Vector4 v;
            Vector4 tcolor;

            v = now_color[0];
            tcolor = target_color[0];
            float dis;
            // Only the first colour's RGBA distance decides when the fade ends; the other two are
            // snapped along with it.
            dis = Vector4.Distance(v, tcolor);

            if (dis > 0.005f) {
                // Each step closes 8% of the remaining gap, so a gap of 1 shrinks as 0.92^n and
                // drops below 0.005 after 64 steps, about 1.3 s at a 0.02 s fixed step.
                now_color[0] = Color.Lerp(now_color[0], target_color[0], 0.08f);
                now_color[1] = Color.Lerp(now_color[1], target_color[1], 0.08f);
                now_color[2] = Color.Lerp(now_color[2], target_color[2], 0.08f);
                change_color(now_color[0], now_color[1], now_color[2]);
            }
            else {
                color_change_start = false;

                // Snapping removes the small residue the easing never closes and ends the fade on
                // the exact preset.
                now_color[0] = target_color[0];
                now_color[1] = target_color[1];
                now_color[2] = target_color[2];

                change_color(now_color[0], now_color[1], now_color[2]);
            }
        }
    }

    /// <summary>
    /// Indices 0-2 and 8-11 get the first colour, 3-7 the second and 12-13 the third; the mesh must
    /// have at least 14 vertices.
    /// </summary>
    void change_color(Color col_01, Color col_02, Color col_03) {
        colors[0] = col_01;
        colors[1] = col_01;
        colors[2] = col_01;
        colors[3] = col_02;
        colors[4] = col_02;
        colors[5] = col_02;
        colors[6] = col_02;
        colors[7] = col_02;
        colors[8] = col_01;
        colors[9] = col_01;
        colors[10] = col_01;
        colors[11] = col_01;
        colors[12] = col_03;
        colors[13] = col_03;

        // Assigning the array is what updates the mesh; editing colors alone shows nothing.
        my_mesh.colors = colors;
    }
}
