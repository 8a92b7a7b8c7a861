/*
 * Scrolls one material's texture offset by uvAnimationRate per second; the offset keeps growing
 * while the renderer is disabled and is applied only while it is enabled.
 */
using UnityEngine;

public class test_uv_ani : MonoBehaviour {
    public Vector2 uvAnimationRate = new Vector2(0.0f, 0.01f);
    public string textureName = "_MainTex";
    public int materialIndex = 0;

    Vector2 uvOffset = Vector2.zero;

    void LateUpdate() {
        uvOffset += (uvAnimationRate * Time.deltaTime);

        if (GetComponent<Renderer>().enabled) {
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }
    }
}
