// The start's boss prefabs for the in-game stages: which boss a boss stage holds, and the sasin its recall brings.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// The boss stages' bosses in turn, by the boss stage's number across the areas (area 1 has five, areas 2 and 3 four
	// each): the ring and recall one first, the one with the other skills, then the pigs and the mold.
	static Transform StageBoss(int area, int stage)
	{
		switch (BossTurn(area, stage))
		{
		case 0:
			return BossPrefab<Boss_Tree, boss_type1_con>("Boss_Test", SkillPattern.bullet360, SkillPattern.reacllEnemy);
		case 1:
			return BossPrefab<Boss_Tree, boss_type1_con>("Boss_Test2", SkillPattern.bullet8, SkillPattern.attackRush, SkillPattern.Bomb,
				SkillPattern.attackSlow, SkillPattern.straightBeam, SkillPattern.speedUp, SkillPattern.sizeUp);
		case 2:
			return BossPrefab<Boss_StrawberryPig, boss_type1_con>("Boss_StrawberryPig", SkillPattern.move, SkillPattern.bullet360,
				SkillPattern.teleport, SkillPattern.recallSasin, SkillPattern.showtime);
		case 3:
			return BossPrefab<Boss_BlackPig, boss_type1_con>("Boss_BlackPig", SkillPattern.move, SkillPattern.bullet8, SkillPattern.Bomb,
				SkillPattern.recallBomb, SkillPattern.attackRush);
		case 4:
			return BossPrefab<Boss_CreamPig, boss_type1_con>("Boss_CreamPig", SkillPattern.move, SkillPattern.straightBeam,
				SkillPattern.attackSlow, SkillPattern.speedUp, SkillPattern.recallSasin);
		case 5:
			return BossPrefab<Boss_GreenPig, boss_type1_con>("Boss_GreenPig", SkillPattern.move, SkillPattern.sizeUp,
				SkillPattern.reacllEnemy, SkillPattern.bullet360, SkillPattern.teleport);
		default:
			return BossPrefab<Mold_Base, pig_boss5_con>("Mold_Base", SkillPattern.move, SkillPattern.recallSasin, SkillPattern.bullet8,
				SkillPattern.Bomb, SkillPattern.showtime);
		}
	}

	// The sasin a boss stage holds for its boss's recall: three where the boss recalls them (the strawberry and cream pigs,
	// the mold), none elsewhere.
	static int StageSasin(int area, int stage)
	{
		int turn = BossTurn(area, stage);
		return turn == 2 || turn == 4 || turn == 6 ? 3 : 0;
	}

	// On a boss stage the player, once the boss has shown its skills (frame 1000), goes on into the half the first line
	// shut it in: across it at y 11, at y 17 and at y 5, then up it at x 15, each cut claiming the side without the boss.
	// Set with the first lines (frame 100), which a test that steers the hero takes out.
	static void BossStageWalk(GameSystemMgr gsm)
	{
		script.Add(new KeyValuePair<int, Action>(100, () => Walk(gsm, 1000, new Vector2(19, 11), new Vector2(19, 17),
			new Vector2(10, 17), new Vector2(10, 5), new Vector2(19, 5), new Vector2(15, 5), new Vector2(15, 11))));
	}

	// Which of the seven the boss stage holds: its number across the areas, in turn.
	static int BossTurn(int area, int stage)
	{
		return ((area == 0 ? 0 : 1 + 4 * area) + stage / 10) % 7;
	}

	// A boss: wanders or chases, then uses its skills (rings and many-way shots through BulletMG, calls of enemies, bombs
	// and sasin through EnemyMG, a rush, a blast, a slowing aura, a beam, a teleport, speed and size), each after its
	// warning; its model M plays its motions and blinks the warning colour.
	static Transform BossPrefab<T, M>(string name, params SkillPattern[] skills) where T : EnemyBase where M : MonoBehaviour
	{
		return Engine.Asset(() =>
		{
			T boss = Enemy<T>(name, 5);
			boss.imBoss = true;
			boss.maxHp = boss.nowHp = 3;
			boss.attackDistance = 0.6f;
			M model = AnimatedModel<M>(boss.transform, "model");
			// Its colours: normal and the skill warning's blink (change_col 0 and 3).
			Set(model, "my_tex", new Texture[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() });
			Set(boss, "MonsterAniplayer", model);
			Set(boss, "skillPattern", skills);
			Set(boss, "speed", 1.5f);
			// A second of warning before a teleport, a recall of bombs, sasin or one enemy, a beam, a size step; the
			// blast after its three warnings; five seconds of double speed or of the slowing aura.
			foreach (string wait in new[] { "recallTime", "teleportTime", "sasinRecallTime", "enemyRecallTime", "enemyBeamTime" })
				Set(boss, wait, 1f);
			Set(boss, "scaleChangeTime", 1);
			Set(boss, "enemyRecallNum", 1);
			Set(boss, "enemyBombTime", 3f);
			Set(boss, "speedUpTime", 5f);
			Set(boss, "speedUpPercent", 2f);
			Set(boss, "myMoveSlow", MoveSlow.cho5);
			return boss.gameObject;
		}).transform;
	}

	// The sasin (Mon_DBase) a boss recalls: it comes a second after its call, chases the hero and strikes when its
	// eight-way model's attack clip reaches its hit; the model plays its effects through the scene's manager.
	static Transform Sasin(eff_manager manager)
	{
		return Engine.Asset(() =>
		{
			Mon_DBase sasin = Enemy<Mon_DBase>("SasinData", 3);
			sasin.attackDistance = 0.5f;
			Set(sasin, "attackCoolTime", 2f);
			Set(sasin, "AngelAniplayer", EightWayCharacter(sasin.transform, manager));
			return sasin.gameObject;
		}).transform;
	}
}
