// Stand-in for Virtual Controls' VCDPadWithButtons (the plug-in is not available here): the game holds one but reads none of its directions.
using UnityEngine;

public class VCDPadWithButtons : MonoBehaviour
{
}
