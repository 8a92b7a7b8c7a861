// The start's builders for the effects: the three pooled effect managers with their quad prefabs, the characters' effect
// callers, the animated character models and the UI's ball control with its movers, slot particles and shake camera.
using System;
using UnityEngine;

public static partial class Scenes
{
	// The v3 manager: 60 pooled quads played by D3eff_play, an alpha and an additive material.
	public static D3eff_manager D3EffectManager(Transform parent)
	{
		D3eff_manager manager = Child<D3eff_manager>(parent, "D3eff_manager");
		manager.effect_obj = EffectQuad<D3eff_play>("D3eff_play", play => play.ani_txt = new TextAsset(""));
		manager.mat_alp = new Material { name = "eff_alpha" };
		manager.mat_add = new Material { name = "eff_add" };
		manager.ui_particle = new Transform[0];
		return manager;
	}

	// The v1 manager: pooled quads played by eff_play (slot 0 for the loop).
	public static eff_manager EffectManager(Transform parent)
	{
		eff_manager manager = Child<eff_manager>(parent, "eff_manager");
		manager.effect_obj = EffectQuad<eff_play>("eff_play", play => play.ani_frame_data = new string[0]);
		return manager;
	}

	// The v2 manager: its pooled quad played by Deff_play with its two materials, and one range tile.
	public static Deff_manager DEffectManager(Transform parent)
	{
		Deff_manager manager = Child<Deff_manager>(parent, "Deff_manager");
		manager.effect_obj = EffectQuad<Deff_play>("Deff_play", play =>
		{
			play.ani_txt = new TextAsset("");
			play.mat_alp = new Material { name = "eff_alpha" };
			play.mat_add = new Material { name = "eff_add" };
		});
		manager.range_tile = new[] { Prefab("range_tile").transform };
		return manager;
	}

	// A pooled effect: the player on the root, and its "3d_plan" child with a material and a four-vertex quad.
	static GameObject EffectQuad<T>(string name, Action<T> wire) where T : MonoBehaviour
	{
		return Engine.Asset(() =>
		{
			T play = new GameObject(name).AddComponent<T>();
			MeshFilter plan = Child<MeshFilter>(play.transform, "3d_plan");
			plan.sharedMesh = Quad();
			plan.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = "effect" };
			wire(play);
			return play.gameObject;
		});
	}

	// A one-unit quad, its vertices in the order the players write their uvs: top-left, bottom-right, bottom-left,
	// top-right.
	static Mesh Quad()
	{
		Mesh quad = new Mesh { name = "plan" };
		quad.vertices = new[] { new Vector3(-0.5f, 0.5f, 0f), new Vector3(0.5f, -0.5f, 0f), new Vector3(-0.5f, -0.5f, 0f), new Vector3(0.5f, 0.5f, 0f) };
		quad.triangles = new[] { 0, 1, 2, 0, 3, 1 };
		return quad;
	}

	// A character's v3 effect caller: layers on the character and its loop handles (as EnemyMG wires an enemy's).
	public static D3new_eff4chara D3Effects(Transform character, D3eff_manager manager)
	{
		D3new_eff4chara effects = character.gameObject.AddComponent<D3new_eff4chara>();
		effects.my_script = effects;
		effects.my_trans = effects.eff_trans = character;
		effects.eff_manager = manager;
		effects.player_get_loop_script_wing = new D3eff_play[2];
		return effects;
	}

	// A character's v2 effect caller.
	public static Dnew_eff4chara DEffects(Transform character, Deff_manager manager)
	{
		Dnew_eff4chara effects = character.gameObject.AddComponent<Dnew_eff4chara>();
		effects.my_script = effects;
		effects.my_trans = effects.eff_trans = character;
		effects.eff_manager = manager;
		return effects;
	}

	// A character of the eight-way rig: pgch_eff4chara on the root plays its effects through the v1 manager; the model
	// under it has the legacy Animation, pgch_aniplayer with its face clips, the skin and its view materials (normal,
	// hurt and second skin) and the attack bone.
	public static pgch_aniplayer EightWayCharacter(Transform parent, eff_manager manager)
	{
		pgch_eff4chara effects = Child<pgch_eff4chara>(parent, "chara");
		effects.chara_trans = effects.my_transform = effects.transform;
		effects.eff_manager = manager;
		pgch_aniplayer ani = Child<pgch_aniplayer>(effects.transform, "model");
		effects.aniplayer = ani;
		ani.eff4chara = effects;
		ani.my_ani = ani.gameObject.AddComponent<Animation>();
		ani.attack_bone = Child<Transform>(ani.transform, "attack_bone");
		ani.my_skin_render = Child<SkinnedMeshRenderer>(ani.transform, "skin");
		ani.set_head_view = true;
		ani.head_view = new[] { "face_90", "face_45", "face_0", "face_m45", "face_m90" };
		ani.temp_face = new Transform[5];
		for (int v = 0; v < 5; v++)
		{
			ani.temp_face[v] = Child<Transform>(ani.transform, "face_bone_" + v);
			Set(ani, "mat_view_" + v, new[] { new Material { name = "view_" + v } });
			Set(ani, "mat_view_" + v + "_2", new[] { new Material { name = "view_" + v + "_hurt" } });
			Set(ani, "mat2_view_" + v, new[] { new Material { name = "view_" + v + "_skin2" } });
		}
		return ani;
	}

	// A character model with an Animator and a skinned quad, and the animator controller T on it; the controller's
	// materials and textures (my_mat, need_mat, my_tex, as it has them) are blank placeholders; a player has its outlines.
	public static T AnimatedModel<T>(Transform parent, string name) where T : MonoBehaviour
	{
		T con = Child<T>(parent, name);
		SkinnedMeshRenderer mesh = Child<SkinnedMeshRenderer>(con.transform, "mesh");
		mesh.sharedMesh = Quad();
		Material[] materials = new Material[13];
		for (int i = 0; i < materials.Length; i++)
			materials[i] = new Material { name = name + "_mat_" + i };
		mesh.sharedMaterial = materials[0];
		foreach (var field in new (string name, object value)[] {
			("my_ani", con.gameObject.AddComponent<Animator>()), ("my_mesh", mesh), ("my_mat", materials),
			("need_mat", materials), ("my_tex", new Texture[] { new Texture2D { name = name + "_tex_0" } }) })
			if (typeof(T).GetField(field.name) != null)
				Set(con, field.name, field.value);
		// The player's two outline meshes, each with its own Animator.
		if (typeof(T).GetField("my_dark_mesh") != null)
			foreach (string n in new[] { "", "2" })
			{
				SkinnedMeshRenderer outline = Child<SkinnedMeshRenderer>(con.transform, "outline" + n);
				Set(con, "my_dark_mesh" + n, outline);
				Set(con, "my_dark_ani" + n, outline.gameObject.AddComponent<Animator>());
				// Its clips' events (change_show, re_idle, skill_alive) go on to the model.
				outline.gameObject.AddComponent<player_type1_sub>().main_script = con as player_type1_con;
			}
		return con;
	}

	// The UI's ball control: five movers flying a sprite in interface units (a 640 x 1136 interface), the nine slot
	// particles they share, the targets and start points, the game camera (which shakes) and the UI camera.
	public static pnb_ball_control BallControl(Transform parent)
	{
		pnb_ball_control ball = Child<pnb_ball_control>(parent, "under_ball_con");
		ball.ScreenSizeTrans = Child<Transform>(ball.transform, "screen_size");
		ball.ScreenSizeTrans.localPosition = new Vector3(320f, 568f, 0f);
		ball.main_cam = Child<Camera>(ball.transform, "main_cam");
		ball.main_cam.orthographic = true;
		ball.main_cam.transform.position = new Vector3(0f, 0f, -10f);
		ball.all_shake_cam = new[] { ball.main_cam.gameObject.AddComponent<pnb_shake_cam>() };
		ball.ui_cam = Child<Camera>(ball.transform, "ui_cam");
		ball.ui_cam.orthographic = true;
		ball.ui_cam.orthographicSize = 1f;
		ball.target = new Transform[6];
		ball.start_target = new Transform[4];
		for (int i = 0; i < ball.target.Length; i++)
		{
			ball.target[i] = Child<Transform>(ball.ui_cam.transform, "target_" + i);
			ball.target[i].position = new Vector3(-0.5f + 0.2f * i, 0.9f, 0f);
		}
		for (int i = 0; i < ball.start_target.Length; i++)
		{
			ball.start_target[i] = Child<Transform>(ball.ui_cam.transform, "start_target_" + i);
			ball.start_target[i].position = new Vector3(-0.3f + 0.2f * i, -0.5f, 0f);
		}
		ParticleSystem[] slots = new ParticleSystem[9];
		for (int i = 0; i < slots.Length; i++)
			slots[i] = Child<ParticleSystem>(ball.transform, "stop_parti_" + i);
		ball.ball_mover = new pnb_ball_mover[5];
		ball.ball_trans = new Transform[5];
		for (int i = 0; i < ball.ball_mover.Length; i++)
		{
			ball.ball_mover[i] = Child<pnb_ball_mover>(ball.transform, "ball_" + i);
			ball.ball_mover[i].ball_sprite = ball.ball_mover[i].gameObject.AddComponent<UISprite>();
			ball.ball_mover[i].stop_parti = slots;
			ball.ball_trans[i] = ball.ball_mover[i].transform;
		}
		return ball;
	}

	// A top message of the in-game UI: its label, hidden until start_text.
	public static pnb_top_message TopMessage(Transform parent, string name)
	{
		pnb_top_message message = Child<pnb_top_message>(parent, name);
		message.my_label = message.gameObject.AddComponent<UILabel>();
		return message;
	}
}
