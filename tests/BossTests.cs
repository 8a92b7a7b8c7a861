// The boss stages' pigs and the sasin their recall brings, as the start builds them; the beam, the slowing aura and the
// blast; then the one way a boss is caught.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BossTests : GameTest
{
	GameSystemMgr gsm;

	EnemyMG Enemies => gsm.tileController.enemyMG;

	// The boss stage of the area (0-2) and stage (9, 19, ...) started, the hero in; the test steers.
	void Ready(int area, int stage)
	{
		gsm = Stage(area, stage);
		Scenes.Play(100);
	}

	// Area 2's first boss stage: the green pig blinks its warning, then teleports, fires its rings through BulletMG and
	// calls a monster through EnemyMG.
	[Fact]
	public void GreenPigWarnsThenTeleportsFiresRingsAndCallsAMonster()
	{
		Ready(1, 9);
		EnemyBase boss = Enemies.EnemyBase.Single();
		Assert.IsType<Boss_GreenPig>(boss);
		boss_type1_con model = boss.GetComponentInChildren<boss_type1_con>();
		Assert.True(PlayUntil(() => model.my_mesh.material.mainTexture == model.my_tex[3]));
		BulletBase[] shots = Object.FindObjectsOfType(typeof(BulletBase)).Cast<BulletBase>().ToArray();
		Vector3 at = boss.transform.position;
		bool teleported = false, fired = false;
		Assert.True(PlayUntil(() =>
		{
			teleported |= Vector3.Distance(at, at = boss.transform.position) > 0.5f;
			fired |= shots.Any(s => s.Active());
			return teleported && fired && Enemies.GEnemyBases.Any(e => e.ImAlive() && e.name == "Mon_dog");
		}, 3000));
		Assert.Empty(Engine.errors);
	}

	// Area 1's last boss stage holds three sasin: the cream pig's recall brings them onto the field; they chase the hero,
	// standing on the claimed edge, and strike it when their attack clip reaches its hit; a claim catches them.
	[Fact]
	public void CreamPigsRecallBringsSasinThatChaseAndStrikeTheHero()
	{
		Ready(0, 49);
		Mon_DBase[] sasin = Object.FindObjectsOfType(typeof(Mon_DBase)).Cast<Mon_DBase>().ToArray();
		Assert.Equal(3, sasin.Length);
		// each frame a chasing sasin closes only a part of its way, never leaping onto the hero
		Dictionary<Mon_DBase, float> was = new Dictionary<Mon_DBase, float>();
		float leap = 0f;
		Assert.True(PlayUntil(() =>
		{
			foreach (Mon_DBase s in sasin.Where(s => s.ImAlive() && Scenes.Turn(s) == "move"))
			{
				float now = Vector3.Distance(s.transform.position, gsm.playerBase.transform.position);
				if (was.TryGetValue(s, out float before) && before > 1f)
					leap = Mathf.Max(leap, 1f - now / before);
				was[s] = now;
			}
			return gsm.playerBase.GetNowHP() == 2;
		}, 3000));
		Assert.InRange(leap, 0.001f, 0.5f);
		Mon_DBase striker = sasin.First(s => s.ImAlive() && Vector3.Distance(s.transform.position, gsm.playerBase.transform.position) < s.attackDistance);
		// a claim beside it catches it, as it catches the boss's other summons
		gsm.tileController.FillDrawArea(1, 1);
		Assert.True(striker.ImDead());
		Assert.True(PlayUntil(() => striker.transform.position.y > 9999f, 200));
		Assert.Empty(Engine.errors);
	}

	// The beam strikes along the line it was aimed at: a hero that draws off that line before it fires is not hit; a boss
	// caught during its slowing aura lifts the slow; the bomb's blast waits for its three warnings.
	[Fact]
	public void BeamMissesAHeroThatLeftItsLineTheSlowEndsWithTheBossAndTheBlastWaitsForItsWarnings()
	{
		Ready(0, 49);
		EnemyBase boss = Enemies.EnemyBase.Single();
		Scenes.Set(boss, "skillPattern", new[] { SkillPattern.straightBeam });
		Assert.True(PlayUntil(() =>
		{
			boss.transform.position = Scenes.Cell(18, 2, -0.3f);
			return Scenes.Turn(boss) == "straightBeam" && !gsm.playerBase.GetUnbeatableState();
		}, 3000));
		Scenes.Walk(gsm, 0, new Vector2(10, 4));
		Assert.True(PlayUntil(() => Scenes.Turn(boss) != "straightBeam"));
		Assert.True(gsm.IsGrid());
		Assert.Equal(3f, gsm.playerBase.GetNowHP());

		Scenes.Set(boss, "skillPattern", new[] { SkillPattern.attackSlow });
		Assert.True(PlayUntil(() => Scenes.Turn(boss) == "attackSlow", 3000));
		boss.transform.position = gsm.playerBase.transform.position + new Vector3(0.3f, 0.3f, 0f);
		Scenes.Play(1);
		Assert.True(gsm.playerBase.slowMoveBoss);
		boss.ImHurt(boss.transform.position, false, 9, true);
		Scenes.Play(5);
		Assert.False(gsm.playerBase.slowMoveBoss);

		Ready(0, 39);
		boss = Enemies.EnemyBase.Single();
		Scenes.Set(boss, "skillPattern", new[] { SkillPattern.Bomb });
		Assert.True(PlayUntil(() => Scenes.Turn(boss) == "Bomb", 3000));
		Scenes.Play(140);
		Assert.Equal("Bomb", Scenes.Turn(boss));
		Assert.True(PlayUntil(() => Scenes.Turn(boss) != "Bomb"));
		Assert.Empty(Engine.errors);
	}

	// A boss's side of a line is never filled; the one way a boss is caught is standing on the open line, which an
	// unbeatable hero (here its entry shield) survives, when the line closes: both sides are then measured as without a
	// boss, the smaller is filled and the boss beside it dies and scores.
	[Fact]
	public void BossStandingOnTheLineOfAnUnbeatableHeroIsCaughtWhenItCloses()
	{
		Ready(0, 39);
		EnemyBase boss = Enemies.EnemyBase.Single();
		Enemies.Update_allStun(60f);
		Scenes.Walk(gsm, 0, new Vector2(10, 23));
		PlayUntil(() => gsm.playerPosition.position.y > Scenes.Cell(10, 5).y);
		boss.transform.position = Scenes.Cell(10, 3, -0.3f);
		Assert.True(PlayUntil(() => gsm.map_percent > 0));
		Assert.Equal(3f, gsm.playerBase.GetNowHP());
		Assert.Equal(1, gsm.resultScoreListData["Boss_BlackPig"]);
		Assert.True(PlayUntil(() => boss.transform.position.y > 9999f, 200));
		Assert.False(boss.ImAlive());
	}
}
