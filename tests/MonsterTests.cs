// The stages' other kinds of monsters as the start builds their stages: a stage's two kinds come onto the unclaimed
// field with its cats and a claim catches them; the typhoon comes onto the claimed ground it moves on.
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MonsterTests : GameTest
{
	GameSystemMgr gsm;

	EnemyMG Enemies => gsm.tileController.enemyMG;

	int Tile(EnemyBase e) => gsm.gridMap[(int)(e.transform.position.x * 3.125f), (int)(e.transform.position.y * 3.125f)];

	// The stage of the given number started, its monsters on the field (the typhoon after its second's delay); the test
	// steers.
	void Ready(int stage)
	{
		gsm = Stage(0, stage);
		Scenes.Play(110);
	}

	// The third stage holds the burning eye and the UFO (kinds B and C) beside its two cats.
	[Fact]
	public void StageKindsComeOntoTheUnclaimedFieldWithTheCatsAndAClaimCatchesThem()
	{
		Ready(2);
		EnemyBase[] kinds = Enemies.EnemyBase.Skip(2).ToArray();
		Assert.Equal(new[] { "BurningCandy", "Mon_sub04" }, kinds.Select(k => k.name));
		Assert.All(Enemies.EnemyBase, e => Assert.Equal(gsm.forgImageNumber, Tile(e)));
		gsm.tileController.FillDrawArea(1, 1);
		Scenes.Play(50);
		Assert.All(Enemies.EnemyBase, e => Assert.Equal(10000f, e.transform.position.y));
		Assert.Equal(1, gsm.resultScoreListData["BurningCandy"]);
		Assert.Equal(1, gsm.resultScoreListData["Mon_sub04"]);
		Assert.Empty(Engine.errors);
	}

	// The fourth stage's typhoon: on claimed ground, where the cats and the burning eye are not.
	[Fact]
	public void TyphoonComesOntoClaimedGround()
	{
		Ready(3);
		EnemyBase typhoon = Enemies.EnemyBase.Single(e => e.name == "Mon_sub05");
		Assert.True(typhoon.transform.position.y < 9999f);
		Assert.Equal(gsm.emptyImageNumber, Tile(typhoon));
		Assert.All(Enemies.EnemyBase.Where(e => e != typhoon), e => Assert.Equal(gsm.forgImageNumber, Tile(e)));
	}

	// The typhoon hurts the hero it touches on the claimed edge, off the line, and dies of it.
	[Fact]
	public void TyphoonTouchingTheHeroOnClaimedGroundCostsAHeartAndDies()
	{
		Ready(3);
		EnemyBase typhoon = Enemies.EnemyBase.Single(e => e.name == "Mon_sub05");
		PlayUntil(() => !gsm.playerBase.GetUnbeatableState(), 300);
		Assert.False(gsm.IsGrid());
		typhoon.transform.position = gsm.playerBase.transform.position + new Vector3(0.3f, 0.1f, 0f);
		Scenes.Play(2);
		Assert.Equal(2, gsm.playerBase.GetNowHP());
		Assert.True(typhoon.ImDead());
	}
}
