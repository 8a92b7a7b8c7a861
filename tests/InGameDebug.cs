using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class InGameDebug : GameTest
{
	readonly ITestOutputHelper o;
	public InGameDebug(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Dbg()
	{
		Load("InGame");
		GlobalData2.currentStageNumber = 9;
		Object.Destroy(GameObject.Find("SystemObjs"));
		Load("InGame");
		GameSystemMgr g = Object.FindObjectOfType<GameSystemMgr>();
		BulletMG b = Object.FindObjectOfType<BulletMG>();
		for (int i = 0; i < 30; i++)
		{
			Scenes.Play(25);
			EnemyMG m = g.tileController.enemyMG;
			int active = 0; foreach (BulletBase x in Object.FindObjectsOfType(typeof(BulletBase))) if (x.Active()) active++;
			o.WriteLine(i + ": pos " + g.playerPosition.position + " pct " + g.map_percent + " hp " + g.playerBase.GetNowHP() + " boss " + m.EnemyTrans.Length + " " + (m.EnemyTrans.Length > 0 ? m.EnemyTrans[0].position + " " + m.EnemyBase[0].ImAlive() : "") + " g " + m.GEnemyBases.Count + " shots " + active);
		}
		foreach (var e in Engine.errors) o.WriteLine(e.ToString());
	}
}
