// The enemies an older stage places itself (EnemyMG's PlacedTrans): the portal and the side patrol come on where they
// stand when play starts, summon and pace, hurt the hero and are caught by a claim, as the start plays the stage.
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PlacedEnemyTests : GameTest
{
	[Fact]
	public void ThePlacedPortalSummonsAndThePatrolPacesAcrossTheLineTillTheFirstClaimCatchesBoth()
	{
		Load("Mission1_1");
		GameSystemMgr gsm = Object.FindObjectOfType<GameSystemMgr>();
		EnemyMG enemies = gsm.tileController.enemyMG;
		EnemyBase portal = enemies.PlacedTrans[0].GetComponent<PortalBase>(), patrol = enemies.PlacedTrans[1].GetComponent<SideMon_Base>();
		Vector3 portalAt = portal.transform.position, patrolAt = patrol.transform.position;
		float left = patrolAt.x, right = patrolAt.x, lineX = Scenes.Cell(10, 0).x, patrolAtHurt = 0f;
		Vector3? dogAt = null;
		for (int frame = 0; frame < 600 && gsm.map_percent < 50f; frame++)
		{
			Scenes.Play(1);
			left = System.Math.Min(left, patrol.transform.position.x);
			right = System.Math.Max(right, patrol.transform.position.x);
			if (patrolAtHurt == 0f && gsm.playerBase.GetNowHP() < 3)
				patrolAtHurt = patrol.transform.position.x;
			EnemyBase dog = enemies.GEnemyBases.FirstOrDefault(e => e.name == "Mon_dog");
			dogAt = dogAt ?? dog?.transform.position;
		}
		// on where they stand, in the lists the claims and the hero go over
		Assert.Equal(new[] { portal, patrol }, enemies.GEnemyBases.Take(2));
		Assert.Equal(portalAt, portal.transform.position);
		// paced both ways within its range, on the one row it stands on
		Assert.InRange(left, patrolAt.x - 0.8f, patrolAt.x - 0.5f);
		Assert.InRange(right, patrolAt.x + 0.5f, patrolAt.x + 0.8f);
		Assert.Equal(patrolAt.y, patrol.transform.position.y);
		// the first heart lost when the patrol's side reached the hero's first line
		Assert.InRange(patrolAtHurt - lineX, 0.5f, 0.8f);
		// a summon came out of the portal
		Assert.True(Vector2.Distance(dogAt.Value, portalAt) < 0.1f);
		// the first claim caught both; they leave the field
		Assert.True(portal.ImDead() && patrol.ImDead());
		Assert.Equal(1, gsm.resultScoreListData["Portal"]);
		Scenes.Play(110);
		Assert.True(portal.transform.position.y > 9999f && patrol.transform.position.y > 9999f);
		Assert.Empty(Engine.errors);
	}
}
