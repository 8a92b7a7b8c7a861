using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Public lists are serialized, so their contents are assigned in the Unity inspector.
/// </summary>
class VisualNovelBinder : MonoBehaviour {
  public List<GameObject> TalkBoxs;
  // N copies of character per scene
  public List<GameObject> Characters;
  public List<UITexture> CharacterFaces;
}
