// The effects: the named effects of the three pooled players, the character animators and the UI's ball and shake, run
// as the game calls them; then the rules they rest on (frame timing, pool reuse, loop and one-shot end).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	D3eff_manager d3;
	eff_manager v1;
	Transform hero;

	// The in-game v3 manager and the hero holding its caller; the pool fills in Start, its quads start the frame after.
	D3new_eff4chara D3Hero()
	{
		Load("empty");
		d3 = Scenes.D3EffectManager(null);
		hero = new GameObject("hero").transform;
		D3new_eff4chara effects = Scenes.D3Effects(hero, d3);
		Engine.Run(2);
		return effects;
	}

	// An eight-way character playing its effects through the v1 manager.
	pgch_aniplayer EightWay()
	{
		Load("empty");
		v1 = Scenes.EffectManager(null);
		pgch_aniplayer ani = Scenes.EightWayCharacter(null, v1);
		Engine.Run(2);
		return ani;
	}

	static Vector2 Uv(Component player, int corner)
	{
		return player.transform.Find("3d_plan").GetComponent<MeshFilter>().mesh.uv[corner];
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.05f, "expected " + expected + ", got " + actual);
	}

	static int Working(D3eff_manager manager)
	{
		return manager.my_effect_script.Count(p => p.work);
	}

	[Fact]
	public void NamedEffectPlaysItsLayersFromTheTextThenFreesThePooledQuads()
	{
		D3new_eff4chara effects = D3Hero();
		// The hero's star pick-up, as new_ingame_ui calls it: a circle at once and two sparkles 0.2 s later.
		effects.special_eff_order("player", "good_get_score", new Vector3(0f, 0f, -1f), 1, 0f, 2.5f, 1, 0);
		D3eff_play circle = d3.my_effect_script[0];
		Assert.Equal(3, Working(d3));
		Assert.Equal(hero, circle.transform.parent);
		Near(new Vector3(0f, 0f, -1f), circle.transform.localPosition);
		Assert.Equal(0.375f, circle.transform.localScale.x, 4);
		Assert.Equal(1, circle.sub_object.layer);
		Engine.Run(1);
		Assert.True(circle.my_render.enabled);
		Assert.Equal(new Vector2(0.5f, 0f), Uv(circle, 1));
		// A boss warning aimed at 90 degrees: facing right, scaled by its order.
		effects.special_eff_order("boss", "warning_attack", new Vector3(1f, 2f, -1f), 1, 90f, 10f);
		D3eff_play warning = d3.my_effect_script[3];
		Assert.True(warning.work);
		Near(new Vector3(0.3f, 0.3f, 0.3f), warning.transform.localScale);
		// A name no branch knows takes nothing.
		effects.special_eff_order("player", "no_such_effect", Vector3.zero, 1, 0f);
		Assert.Equal(4, Working(d3));
		Engine.Run(30);
		Assert.Equal(0, Working(d3));
		Assert.All(d3.my_effect_script.Take(4), p => Assert.True(p.transform.parent == d3.transform && !p.my_render.enabled));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LoopEffectRunsUntilItsStopCall()
	{
		D3new_eff4chara effects = D3Hero();
		// The hero gets tired, as new_ingame_ui orders it, facing left.
		effects.special_eff_order("player", "eff_tired_on", new Vector3(0f, 0f, -1f), -1, 0f, 5f, 0, 0);
		D3eff_play tired = effects.player_get_loop_script_tired;
		Engine.Run(60);
		Assert.True(tired.work && tired.my_render.enabled);
		Near(new Vector3(-0.1f, 0.1f, 0.1f), tired.transform.localScale);
		effects.special_eff_order("player", "eff_tired_off", new Vector3(0f, 0f, -1f), -1, 0f, 5f, 0, 0);
		Assert.False(tired.work || tired.my_render.enabled);
		Assert.Equal(d3.transform, tired.transform.parent);
		// A second stop finds no loop and does nothing.
		effects.special_eff_order("player", "eff_tired_off", new Vector3(0f, 0f, -1f), -1, 0f, 5f, 0, 0);
		Engine.Run(2);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void MonsterEffectOfTheSecondVersionPlaysAndFrees()
	{
		Load("empty");
		Deff_manager manager = Scenes.DEffectManager(null);
		Transform monster = new GameObject("monster").transform;
		Dnew_eff4chara effects = Scenes.DEffects(monster, manager);
		Engine.Run(2);
		Deff_play slot = manager.my_effect_script[0];
		// A jumper's summon sign, as EnemyBase.Call_NewEffect sends it: left at its world spot.
		effects.special_eff_order("effect", "Es_Summon_N02", new Vector3(2f, 3f, -30f), 1, 90f, 1f);
		Assert.True(slot.work);
		Assert.Null(slot.transform.parent);
		Near(new Vector3(2f, 3f, -30f), slot.transform.position);
		Engine.Run(15);
		Assert.False(slot.work);
		Assert.Equal(manager.transform, slot.transform.parent);
		// The strawberry boss's shot sign follows the boss; its first frame is drawn at half alpha (48 snaps to 50).
		effects.special_eff_order("effect", "Es_Shot_N01", new Vector3(0f, 0f, -30f), 1, 90f, 0.35f);
		Engine.Run(1);
		Assert.Equal(monster, slot.transform.parent);
		Assert.Equal(0.35f, slot.transform.localScale.x, 4);
		Assert.Equal(0.5f, slot.sub_object.GetComponent<MeshFilter>().mesh.colors[0].a);
		Engine.Run(15);
		// A name no branch handles (one of Dnew's own test keys) plays nothing.
		effects.special_eff_order("effect", "circle_skill_1_ready", Vector3.zero, 1, 0f);
		Assert.False(slot.work);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FirstVersionEffectPlaysByKeyAndItsLoopStopsOnItsOffKey()
	{
		pgch_aniplayer ani = EightWay();
		pgch_eff4chara effects = ani.eff4chara;
		effects.play_eff("stun");
		eff_play stun = v1.my_effect_script[1];
		Assert.True(stun.work);
		Assert.Equal(effects.transform, stun.transform.parent);
		Near(new Vector3(0f, 0.8f, -0.001f), stun.transform.localPosition);
		Engine.Run(1);
		Assert.True(stun.my_render.enabled);
		// The shield loops on slot 0, following the character, until shield_off.
		effects.play_eff("shield_on");
		eff_play shield = v1.my_effect_script[0];
		effects.transform.position = new Vector3(1f, 1f, 0f);
		Engine.Run(30);
		Assert.False(stun.work || stun.my_render.enabled);
		Assert.True(shield.work && shield.my_render.enabled);
		Assert.Equal(1.86f, shield.transform.position.y, 4);
		effects.play_eff("shield_off");
		Engine.Run(1);
		Assert.False(shield.work || shield.my_render.enabled);
		// A loop called next without following stays where it was put.
		v1.call_effect(effects.transform, Vector3.zero, "sub_effect", "magic", "shield", "normal", "eff_txt", "loop", 0f, "not_follow");
		effects.transform.position = new Vector3(3f, 3f, 0f);
		Engine.Run(2);
		Assert.Equal(1f, shield.transform.position.y, 4);
		v1.off_loop_eff();
		// "none", the key Update writes back after each request, plays nothing.
		effects.play_eff("none");
		Assert.DoesNotContain(v1.my_effect_script, p => p.work);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EightWayCharacterPlaysTheActionOfItsOrderAtItsAngle()
	{
		pgch_aniplayer ani = EightWay();
		ani.order_act(45f, "walk");
		Engine.Run(1);
		Assert.True(ani.my_ani.IsPlaying("walk_45"));
		Assert.Equal("view_1", ani.my_skin_render.sharedMaterials[0].name);
		// Left of the character the same pose is mirrored.
		ani.order_act(270f, "idle");
		Engine.Run(1);
		Assert.True(ani.my_ani.IsPlaying("idle_0"));
		Assert.Equal(-1f, ani.transform.localScale.x);
		// A death plays the hit effect and shows the -90 view; a dead character takes no more orders.
		ani.order_hurt("dead");
		Assert.True(v1.my_effect_script[1].work);
		Assert.Equal("view_4", ani.my_skin_render.sharedMaterials[0].name);
		ani.order_act(90f, "walk");
		Engine.Run(1);
		Assert.False(ani.my_ani.isPlaying);
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData(typeof(player_type1_con), "walk", "action_01")]
	[InlineData(typeof(boss_type1_con), "run", "attack")]
	[InlineData(typeof(pig_boss5_con), "walk", "hurt")]
	[InlineData(typeof(puding_cat_con), "run", "action_02")]
	[InlineData(typeof(alice_ani_con), "idle_sad", "ingame_magic_alive")]
	[InlineData(typeof(common_enemy_con), "idle_hurt", "action")]
	public void CharacterAnimatorPlaysTheStateItsOrderNames(Type type, string loop, string oneShot)
	{
		Load("empty");
		MonoBehaviour con = (MonoBehaviour)typeof(Scenes).GetMethod("AnimatedModel").MakeGenericMethod(type).Invoke(null, new object[] { null, "model" });
		Animator animator = con.GetComponent<Animator>();
		Action<string> order = name => type.GetMethod("ingame_character_ani_order").Invoke(con, new object[] { name });
		Engine.Run(1);
		order(loop);
		Assert.Equal(loop, animator.PlayingState(0));
		order(oneShot);
		Assert.Equal(oneShot, animator.PlayingState(0));
		// An idle ordered while the one-shot plays doesn't cut it.
		order("idle");
		Assert.Equal(oneShot, animator.PlayingState(0));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HeroLobbyActionPlaysItsBodyAndFace()
	{
		Load("empty");
		hero_01_ani_con alice = Scenes.AnimatedModel<hero_01_ani_con>(null, "alice_ingame");
		Engine.Run(1);
		alice.lobby_action(3);
		Assert.Equal("magic_alive", alice.my_ani.PlayingState(0));
		Assert.Equal("face3", alice.my_ani.PlayingState(1));
		Assert.Equal(1f, alice.my_ani.GetLayerWeight(1));
		alice.lobby_action(4);
		Assert.Equal("idle_angry_long", alice.my_ani.PlayingState(0));
		Assert.Equal(0f, alice.my_ani.GetLayerWeight(1));
		// An order it doesn't know falls back to idle.
		alice.lobby_action(9);
		Assert.Equal("idle", alice.my_ani.PlayingState(0));
	}

	[Fact]
	public void BallOrderFliesItsSpriteToItsTarget()
	{
		Load("empty");
		pnb_ball_control ball = Scenes.BallControl(null);
		Engine.Run(1);
		// A score from the middle of the game view to the score counter.
		ball.ball_order(1, Vector3.zero, 1, "sprite", "score_plus", 3, 1);
		pnb_ball_mover score = ball.ball_mover[0];
		Assert.True(score.ball_sprite.enabled);
		Assert.Equal("score_plus", score.ball_sprite.spriteName);
		Near(new Vector3(320f, 568f, 0f), score.transform.localPosition);
		// The second star from its start point in the UI.
		ball.ball_order(4, Vector3.zero, 3, "sprite", "star_plus_02", 0, 1);
		pnb_ball_mover star = ball.ball_mover[1];
		Assert.Equal("star_plus", star.ball_sprite.spriteName);
		Assert.Equal(284f, star.transform.localPosition.y, 1);
		Engine.Run(30);
		Assert.False(score.ball_sprite.enabled || star.ball_sprite.enabled);
		Assert.Equal(149.2f, score.transform.localPosition.x, 1);
		Assert.Equal(1079.2f, score.transform.localPosition.y, 1);
		Assert.Equal(376.9f, star.transform.localPosition.x, 1);
		// More orders than movers take the oldest again.
		for (int i = 0; i < 4; i++)
			ball.ball_order(1, Vector3.zero, 1, "sprite", "to_player", 0, 1);
		Assert.Equal("to_player", score.ball_sprite.spriteName);
	}

	[Fact]
	public void BallStopOrderPlaysItsSlotEffectAtItsPoint()
	{
		Load("empty");
		pnb_ball_control ball = Scenes.BallControl(null);
		Engine.Run(1);
		ParticleSystem[] slots = ball.ball_mover[0].stop_parti;
		// Alice's magic at the first start point, then the clear effect (two slots) at the top.
		ball.ball_stop_order(3, Vector3.zero, 0, 0, "magic_use");
		Assert.True(slots[7].isPlaying);
		Assert.Equal(149.2f, slots[7].transform.localPosition.x, 1);
		Assert.Equal(284f, slots[7].transform.localPosition.y, 1);
		ball.ball_stop_order(2, Vector3.zero, 0, 0, "clear_eff");
		Assert.True(slots[3].isPlaying && slots[4].isPlaying);
		Assert.Equal(1079.2f, slots[3].transform.localPosition.y, 1);
		// An order with no slot plays nothing.
		ball.ball_stop_order(1, Vector3.zero, 0, 0, "no_such_effect");
		Assert.Equal(3, slots.Count(s => s.isPlaying));
	}

	[Fact]
	public void ShakeMovesTheCameraAndReturnsIt()
	{
		Load("empty");
		pnb_ball_control ball = Scenes.BallControl(null);
		Transform cam = ball.main_cam.transform;
		Engine.Run(1);
		foreach (Vector3 rest in new[] { new Vector3(0f, 0f, -10f), new Vector3(3f, -2f, -10f) })
		{
			cam.localPosition = rest;
			ball.all_shake();
			bool moved = false;
			for (int i = 0; i < 9; i++)
			{
				Engine.Step();
				moved |= cam.localPosition != rest;
			}
			Assert.True(moved);
			Engine.Run(3);
			Assert.Equal(rest, cam.localPosition);
			Assert.False(ball.all_shake_cam[0].work);
		}
	}

	// The rules the players rest on.

	[Fact]
	public void FrameHoldsForItsTimeAndTheWaitDelaysTheFirst()
	{
		D3new_eff4chara effects = D3Hero();
		effects.special_eff_order("player", "good_get_score", new Vector3(0f, 0f, -1f), 1, 0f, 2.5f, 1, 0);
		D3eff_play circle = d3.my_effect_script[0], sparkle = d3.my_effect_script[1];
		// Each frame holds 0.1 s (five frames of the loop); the sparkle waits 0.2 s before its first.
		Engine.Run(5);
		Assert.Equal(new Vector2(0.5f, 0f), Uv(circle, 1));
		Assert.False(sparkle.my_render.enabled);
		Engine.Run(3);
		Assert.Equal(new Vector2(1f, 0f), Uv(circle, 1));
		Engine.Run(5);
		Assert.True(sparkle.my_render.enabled);
		Assert.False(circle.work);
	}

	[Fact]
	public void PoolTakesTheFirstFreeQuadAndDropsWhenAllWork()
	{
		D3new_eff4chara effects = D3Hero();
		for (int i = 0; i < 61; i++)
			effects.special_eff_order("boss", "warning_attack", Vector3.zero, 1, 90f);
		Assert.Equal(60, Working(d3));
		Assert.Equal("effect_59", d3.my_effect_script[59].name);
		Engine.Run(15);
		effects.special_eff_order("boss", "warning_attack", Vector3.zero, 1, 90f);
		Assert.True(d3.my_effect_script[0].work);
		Assert.Equal(1, Working(d3));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FirstVersionKeepsSlotZeroForItsOneLoop()
	{
		pgch_aniplayer ani = EightWay();
		ani.eff4chara.play_eff("stun");
		ani.eff4chara.play_eff("stun");
		Assert.True(v1.my_effect_script[1].work && v1.my_effect_script[2].work);
		ani.eff4chara.play_eff("shield_on");
		ani.eff4chara.play_eff("shield_on");
		Assert.Equal(3, v1.my_effect_script.Count(p => p.work));
		Assert.True(v1.my_effect_script[0].ani_roop);
	}

	[Fact]
	public void LoopStartsAgainAtItsFirstFrameAndANewLoopEndsTheOld()
	{
		D3new_eff4chara effects = D3Hero();
		effects.special_eff_order("player", "eff_tired_on", Vector3.zero, 1, 0f, 5f);
		D3eff_play first = effects.player_get_loop_script_tired;
		Transform plan = first.transform.Find("3d_plan");
		// The second frame's scale and position, from the text; the frame after its end, the first again.
		Engine.Run(7);
		Near(new Vector3(3f, 3f, 1f), plan.localScale);
		Near(new Vector3(0f, 1f, 0f), plan.localPosition);
		Engine.Run(2);
		Near(new Vector3(2f, 2f, 1f), plan.localScale);
		Assert.Equal(new Vector2(0.5f, 0f), Uv(first, 1));
		effects.special_eff_order("player", "eff_tired_on", Vector3.zero, 1, 0f, 5f);
		Assert.False(first.work);
		Assert.True(effects.player_get_loop_script_tired.work);
	}
}
