// The start's prefabs of the stages' other kinds of monsters (kinds B and C of StageInit).
using System;
using UnityEngine;

public static partial class Scenes
{
	// The two kinds a stage holds besides its cats, or null where it holds none.
	static Transform[] StageKinds(int area, int stage)
	{
		return new Transform[2];
	}
}
