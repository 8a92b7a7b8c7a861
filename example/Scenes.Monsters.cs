// The start's prefabs of the stages' other kinds of monsters (kinds B and C of StageInit).
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	// The two kinds of each stage from an area's second on, in turn (its first holds the cats alone): 2 the sawtooth and
	// the crab, 3 the burning eye and the UFO, 4 the typhoon and the burning eye, 5 the fly and the jumper, 6 the sawtooth
	// and the fly, 7 the typhoon and the jumper, 8 the crab and the UFO, then again from 9 (a boss stage holds its boss).
	static readonly Func<Transform>[][] stageKinds = { new Func<Transform>[] { Sawtooth, Crab }, new Func<Transform>[] { BurningEye, Ufo },
		new Func<Transform>[] { Typhoon, BurningEye }, new Func<Transform>[] { Fly, Jumper }, new Func<Transform>[] { Sawtooth, Fly },
		new Func<Transform>[] { Typhoon, Jumper }, new Func<Transform>[] { Crab, Ufo } };

	// The two kinds a stage holds besides its cats, or null where it holds none.
	static Transform[] StageKinds(int area, int stage)
	{
		if (stage == 0)
			return new Transform[2];
		return Array.ConvertAll(stageKinds[(stage - 1) % stageKinds.Length], kind => kind());
	}

	// A kind that hurts the hero it touches (its body is about a unit across) and moves at the given speed; with a model,
	// it shows its turns on common_enemy_con.
	static T Kind<T>(string name, float speed, bool model = true) where T : EnemyBase
	{
		T mon = Enemy<T>(name, 3);
		mon.attackDistance = 0.6f;
		if (model)
			Set(mon, "common_enemy_controller", AnimatedModel<common_enemy_con>(mon.transform, "model"));
		Set(mon, "speed", speed);
		return mon;
	}

	// The crab: walks sideways and, with the hero in view, fires its twelve shots round through BulletMG; its eight-way
	// model's hit effects go to the scene's effect manager.
	static Transform Crab()
	{
		return Engine.Asset(() =>
		{
			MON_Crab crab = Enemy<MON_Crab>("Mon_sub01", 3);
			Set(crab, "AngelAniplayer", EightWayCharacter(crab.transform, Object.FindObjectOfType<eff_manager>()));
			crab.viewDistance = 3f;
			Set(crab, "attackCoolTime", 4f);
			return crab.gameObject;
		}).transform;
	}

	// The burning eye: stands and turns its beam (beam_control's beam, three units at most, between its two flames, on the
	// turning part), shortened where the field under it is claimed; the beam hurts the drawing hero and cuts the line.
	static Transform BurningEye()
	{
		return Engine.Asset(() =>
		{
			BurningEye_Base eye = Enemy<BurningEye_Base>("BurningCandy", 3);
			Set(eye, "common_enemy_controller", AnimatedModel<common_enemy_con>(eye.transform, "model"));
			beam_control beam = Child<beam_control>(eye.transform, "beam_angle");
			beam.beam = Child<Transform>(beam.transform, "beam");
			beam.beam.localScale = new Vector3(1f, 3f, 1f);
			beam.fire_up = Child<Transform>(beam.transform, "fire_up");
			beam.fire_down = Child<Transform>(beam.transform, "fire_down");
			beam.beam_ani = beam.beam.gameObject.AddComponent<Animation>();
			beam.fire_up_ani = beam.fire_up.gameObject.AddComponent<Animation>();
			beam.fire_down_ani = beam.fire_down.gameObject.AddComponent<Animation>();
			Set(eye, "BeamControl", beam);
			Set(eye, "BeamAngleTrans", beam.transform);
			Set(eye, "BeamBodyTrans", beam.beam);
			Set(eye, "BeamHeadTrans", beam.fire_up);
			Set(eye, "BeamBottomTrans", beam.fire_down);
			Set(eye, "BurningSpeed", BurningSpeedType.fast);
			return eye.gameObject;
		}).transform;
	}

	// The fly: drifts in eight ways, bouncing off the claimed field.
	static Transform Fly()
	{
		return Engine.Asset(() =>
		{
			FlyMon_Base fly = Kind<FlyMon_Base>("Mon_sub02", 2f);
			fly.arrowNumber = FlyMon_Base.ArrowNumber.ARROW8;
			return fly.gameObject;
		}).transform;
	}

	// The jumper: moves in bursts that slow down; it has no model to order.
	static Transform Jumper()
	{
		return Engine.Asset(() => Kind<Jumper_Base>("Mon_sub03", 1f, false).gameObject).transform;
	}

	// The UFO: drifts with a growing wobble; it has no model to order.
	static Transform Ufo()
	{
		return Engine.Asset(() => Kind<UFO_Base>("Mon_sub04", 1.5f, false).gameObject).transform;
	}

	// The sawtooth: comes in beside its spot and follows the edges of the unclaimed field.
	static Transform Sawtooth()
	{
		return Engine.Asset(() => Kind<Sawtooth_Base>("Mon_Star_Bread", 2f).gameObject).transform;
	}

	// The typhoon: drifts on the claimed field, where the hero walks, and is spent on the first hero it touches.
	static Transform Typhoon()
	{
		return Engine.Asset(() => Kind<Typhoon_Base>("Mon_sub05", 1.5f).gameObject).transform;
	}
}
