using UnityEngine;

 /// <summary>
 /// Subclass of NGUI UIDragDropItem with no added behaviour.
 /// </summary>
 public class UIDragDropItemCopy : UIDragDropItem
{
}

 public class UIDragDropItemReal : MonoBehaviour
 {

     // Use this for initialization
     void Start()
     {

     }

     // Update is called once per frame
     void Update()
     {

     }
 }
