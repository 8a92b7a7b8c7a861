/*
 * Scales this object uniformly so a 320-by-480 layout fills the screen width, or the height when
 * that is tighter.
 */
using UnityEngine;

public class AutoResolution : MonoBehaviour {
    void Awake() {
        
        float ana = (float)Screen.width / (480 / 1.5f);
        float ses = 480 * ana;
        if (ses > Screen.height) {ana = ((float)Screen.height / 480);}
        this.transform.localScale = new Vector3(ana, ana, ana);
    }
}
