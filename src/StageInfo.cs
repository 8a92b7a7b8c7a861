/*
 * Plain per-stage record of score values, a puzzle part and an unlock name.
 */
using UnityEngine;

public class StageInfo
{
	public int starScore = 0;
	public int currentTotalScore = 0;
	public int bestTotalScore = 0;
	public int bestPercent = 0;
	public int puzzlePart;
	public string characterUnlock;
}
