/*
 * Looks up prefabs by category and name among lists assigned in the inspector. Find picks the list
 * whose field name matches category, then scans it in order and returns the first GameObject whose
 * name matches exactly. It returns null for an unknown category or when no entry in the list has
 * that name.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceMgr : MonoBehaviour
{
    /// <summary>
    /// Find selects each list by a category string spelled the same as its field name, so renaming
    /// a list also requires updating its case label.
    /// </summary>
    public List<GameObject> PNB_Monsters;
    public List<GameObject> PNB_Objects;
    public List<GameObject> PNB_Characters;
    public List<GameObject> PNB_Origin_Ingame;
    public List<GameObject> PNB_Origin_UI;
    public List<GameObject> PNB_Missions;

    // Use this for initialization
    void Start ()
    { 

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The search is linear and case-sensitive, and with duplicate names the earliest list entry
    /// wins.
    /// </summary>
    public GameObject Find(string category, string name)
    {
        switch (category)
            {
            case "PNB_Monsters" :
                for (int i = 0; i < PNB_Monsters.Count; i++)
                {
                    if (PNB_Monsters[i].name == name)
                    {
                        return PNB_Monsters[i];
                    }
                        
                }
                // Leaving the switch without a match falls through to the final return null.
                break;
            case "PNB_Objects":
                for (int i = 0; i < PNB_Objects.Count; i++)
                {
                    if (PNB_Objects[i].name == name)
                    {
                        return PNB_Objects[i];
                    }

                }
                break;
            case "PNB_Characters":
                for (int i = 0; i < PNB_Characters.Count; i++)
                {
                    if (PNB_Characters[i].name == name)
                    {
                        return PNB_Characters[i];
                    }

                }
                break;
            case "PNB_Origin_Ingame":
                for (int i = 0; i < PNB_Origin_Ingame.Count; i++)
                {
                    if (PNB_Origin_Ingame[i].name == name)
                    {
                        return PNB_Origin_Ingame[i];
                    }

                }
                break;
            case "PNB_Origin_UI":
                for (int i = 0; i < PNB_Origin_UI.Count; i++)
                {
                    if (PNB_Origin_UI[i].name == name)
                    {
                        return PNB_Origin_UI[i];
                    }

                }
                break;
            case "PNB_Missions":
                for (int i = 0; i < PNB_Missions.Count; i++)
                {
                    if (PNB_Missions[i].name == name)
                    {
                        return PNB_Missions[i];
                    }

                }
                break;
            // An unrecognised category returns null without scanning any list.
            default :
                return null;
            }
        return null;
    }
}
