/*
 * Fades a skinned mesh's vertex colours in ten steps, either to a set level or following a
 * UIWidget's alpha. Start prebuilds eleven white colour arrays with alpha 1.0 down to 0 in 0.1
 * steps, applies start_alpha and sets the renderer's sorting order. Update, when get_alpha_bool is
 * set, rounds the widget alpha to the nearest tenth and calls total_alpha only when that step
 * changes.
 */
using UnityEngine;

public class ui_character_con : MonoBehaviour {

    public SkinnedMeshRenderer my_mesh;

    public int ui_order_no;

    Mesh color_mesh;
    Vector3[] vertices;

    Color[] colors_100;
    Color[] colors_90;
    Color[] colors_80;
    Color[] colors_70;
    Color[] colors_60;
    Color[] colors_50;
    Color[] colors_40;
    Color[] colors_30;
    Color[] colors_20;
    Color[] colors_10;
    Color[] colors_0;

    int i;

    /// <summary>
    /// Must be a multiple of 10 from 0 to 100; other values leave the mesh colours untouched.
    /// </summary>
    public int start_alpha = 100;

    public bool get_alpha_bool;
    int now_alpha;
    /// <summary>
    /// Starts at 100, which no step from 0 to 10 equals, so the first tracked Update always applies
    /// a level.
    /// </summary>
    int before_alpha = 100;
    /// <summary>
    /// Read only while get_alpha_bool is set, so it must be assigned whenever that flag is on.
    /// </summary>
    public UIWidget get_alpha;

    void Start() {
        // sharedMesh is the mesh asset itself, so the colours reach every renderer that shares it.
        color_mesh = my_mesh.sharedMesh;
        vertices = color_mesh.vertices;
        colors_100 = new Color[vertices.Length];
        colors_90 = new Color[vertices.Length];
        colors_80 = new Color[vertices.Length];
        colors_70 = new Color[vertices.Length];
        colors_60 = new Color[vertices.Length];
        colors_50 = new Color[vertices.Length];
        colors_40 = new Color[vertices.Length];
        colors_30 = new Color[vertices.Length];
        colors_20 = new Color[vertices.Length];
        colors_10 = new Color[vertices.Length];
        colors_0 = new Color[vertices.Length];

        // The arrays are built once so that a later change only swaps a whole array in, with no
        // per-vertex loop.
        for (i = 0; i < vertices.Length; i++) {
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
            colors_0[i] = new Color(1, 1, 1, 0);
        }

        total_alpha(start_alpha);
        // The sorting order comes from ui_order_no, letting the mesh be layered among the other
        // renderers.
        my_mesh.sortingOrder = ui_order_no;
    }

    void Update() {
        if (get_alpha_bool) {
            // Bucket edges sit at odd hundredths; for example alpha 0.42 falls in (0.35, 0.45],
            // giving step 4 and total_alpha(40), and 0.45 itself still gives 4.
            if(get_alpha.alpha <= 0.05f) {
                now_alpha = 0;
            }
            else if (get_alpha.alpha > 0.05f && get_alpha.alpha <= 0.15f) {
                now_alpha = 1;
            }
            else if (get_alpha.alpha > 0.15f && get_alpha.alpha <= 0.25f) {
                now_alpha = 2;
            }
            else if (get_alpha.alpha > 0.25f && get_alpha.alpha <= 0.35f) {
                now_alpha = 3;
            }
            else if (get_alpha.alpha > 0.35f && get_alpha.alpha <= 0.45f) {
                now_alpha = 4;
            }
            else if (get_alpha.alpha > 0.45f && get_alpha.alpha <= 0.55f) {
                now_alpha = 5;
            }
            else if (get_alpha.alpha > 0.55f && get_alpha.alpha <= 0.65f) {
                now_alpha = 6;
            }
            else if (get_alpha.alpha > 0.65f && get_alpha.alpha <= 0.75f) {
                now_alpha = 7;
            }
            else if (get_alpha.alpha > 0.75f && get_alpha.alpha <= 0.85f) {
                now_alpha = 8;
            }
            else if (get_alpha.alpha > 0.85f && get_alpha.alpha <= 0.95f) {
                now_alpha = 9;
            }
            else if (get_alpha.alpha > 0.95f) {
                now_alpha = 10;
            }

            // Comparing with the last applied step keeps the mesh from being rewritten every frame
            // while the alpha stays in one bucket.
            if (before_alpha != now_alpha) {
                before_alpha = now_alpha;
                if (now_alpha == 0) {
                    total_alpha(0);
                }
                else if (now_alpha == 1) {
                    total_alpha(10);
                }
                else if (now_alpha == 2) {
                    total_alpha(20);
                }
                else if (now_alpha == 3) {
                    total_alpha(30);
                }
                else if (now_alpha == 4) {
                    total_alpha(40);
                }
                else if (now_alpha == 5) {
                    total_alpha(50);
                }
                else if (now_alpha == 6) {
                    total_alpha(60);
                }
                else if (now_alpha == 7) {
                    total_alpha(70);
                }
                else if (now_alpha == 8) {
                    total_alpha(80);
                }
                else if (now_alpha == 9) {
                    total_alpha(90);
                }
                else if (now_alpha == 10) {
                    total_alpha(100);
                }
            }
        }
    }

    /// <summary>
    /// Picks the prebuilt array for order; any value other than 0, 10, 20 and so on up to 100
    /// matches no branch and changes nothing.
    /// </summary>
    public void total_alpha(int order) {
        if (order == 100) {
            color_mesh.colors = colors_100;
        }
        else if (order == 90) {
            color_mesh.colors = colors_90;
        }
        else if (order == 80) {
            color_mesh.colors = colors_80;
        }
        else if (order == 70) {
            color_mesh.colors = colors_70;
        }
        else if (order == 60) {
            color_mesh.colors = colors_60;
        }
        else if (order == 50) {
            color_mesh.colors = colors_50;
        }
        else if (order == 40) {
            color_mesh.colors = colors_40;
        }
        else if (order == 30) {
            color_mesh.colors = colors_30;
        }
        else if (order == 20) {
            color_mesh.colors = colors_20;
        }
        else if (order == 10) {
            color_mesh.colors = colors_10;
        }
        else if (order == 0) {
            color_mesh.colors = colors_0;
        }
    }
}
