/*
 * Button message component whose OnPress takes no action on press or release.
 */
using UnityEngine;

public class ButtonCheck : UIButtonMessage {

    void OnPress(bool isPress)
    {
        
        
    }

}
