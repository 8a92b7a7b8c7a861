/*
 * Holds the per-stage table set in the Inspector. Each StageDate gives enemy counts by kind plus
 * Sasin and GBullets numbers and appear times, which StageMG reads.
 */
using UnityEngine;

public class StageInit : MonoBehaviour
{
	public StageDate[] StageInfo;
}

[System.Serializable]
public class StageDate
{
	public int		maxEnemyNum;
	public int		wisANum;
	public int		wisBNum;
	public int		wisCNum;
	public int		wisDNum;
	public int		bossNum;
	public int		wrathNum;
	public SasinData	sasin;
	public GBulletsData	gbullet;
}

[System.Serializable]
public class SasinData
{
	public int maxNum;
	public float AppearTime;
}

[System.Serializable]
public class GBulletsData
{
	public int Num;
	public float AppearTime;
}
