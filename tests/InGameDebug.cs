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
		GameSystemMgr g = Object.FindObjectOfType<GameSystemMgr>();
		for (int i = 0; i < 30; i++)
		{
			Scenes.Play(25);
			o.WriteLine(i + ": bank " + g.ingameUI_Mgr.data_bank.data1 + "/" + g.ingameUI_Mgr.data_bank.data2 + " info " + g.ingameUI_Mgr.info_obj.activeSelf + " pos " + g.playerPosition.position + " in " + PlayerInput._inputData.up + PlayerInput._inputData.right + " lock " + PlayerInput.unlockInput + " cc " + PlayerPrefs.GetInt("control_check") + " break " + PlayerPrefs.GetInt("break") + " pct " + g.map_percent + " hp " + g.playerBase.GetNowHP() + " en " + string.Join(";", System.Array.ConvertAll(g.tileController.enemyMG.EnemyTrans, t => t.position.ToString())) + " t " + g.ingameUI_Mgr.game_time.text);
		}
		foreach (var e in Engine.errors) o.WriteLine(e.ToString());
	}
}
