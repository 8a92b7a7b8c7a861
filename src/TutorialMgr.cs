using UnityEngine;

/// <summary>
/// The in-game tutorial's holder. new_ingame_ui keeps a reference to it and calls nothing on it.
/// </summary>
public class TutorialMgr : MonoBehaviour
{
}
