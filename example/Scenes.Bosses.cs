// The start's boss prefabs for the in-game stages: which boss a boss stage holds.
using System;
using UnityEngine;

public static partial class Scenes
{
	// The boss of a boss stage (every tenth): the ring and recall one first, the one with the other skills after.
	static Transform StageBoss(int area, int stage)
	{
		if (stage < 10)
			return BossPrefab("Boss_Test", SkillPattern.bullet360, SkillPattern.reacllEnemy);
		return BossPrefab("Boss_Test2", SkillPattern.bullet8, SkillPattern.attackRush, SkillPattern.Bomb, SkillPattern.attackSlow,
			SkillPattern.straightBeam, SkillPattern.speedUp, SkillPattern.sizeUp);
	}
}
