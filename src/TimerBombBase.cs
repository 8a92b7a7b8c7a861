/*
 * Holds an inspector-set time value and a tk2dTextMesh reference; it has no behaviour of its own.
 */
using UnityEngine;

public class TimerBombBase : MonoBehaviour
{
	public float time;

	public tk2dTextMesh text;
}
