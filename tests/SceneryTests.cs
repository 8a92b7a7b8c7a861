// The scenery: the weather hub and what follows it (tints and the sun's dip), the cloud pools, the lobby sky, planets,
// candle, arrows, beam, random speeds, face swaps, fog meshes, the uv scroll, the cook's and the cat's clips, the lobby
// walkers, the background pieces, a fading UI character and the viewport camera, run over the frames.
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : GameTest
{
	public SceneryTests()
	{
		Load("empty");
		// The seed is fixed so the random clip speeds and the cat's rolls below come out the same
		// on every run.
		Random.seed = 7;
	}

	// The pieces of the stage backgrounds that no scene the game loads names, wired as their scenes would.
	// The candle: its body, flame and shadow renderers and two flame textures.
	static candle_con Candle(Transform parent)
	{
		candle_con candle = Scenes.Child<candle_con>(parent, "candle");
		candle.my_ani = candle.gameObject.AddComponent<Animation>();
		candle.my_mesh = Scenes.Child<MeshRenderer>(candle.transform, "body");
		candle.fire_mesh = Scenes.Child<SkinnedMeshRenderer>(candle.transform, "fire");
		candle.shadow_mesh = Scenes.Child<MeshRenderer>(candle.transform, "shadow");
		// Materials and textures are named so the candle's texture choices can be read back by
		// name.
		candle.my_mesh.sharedMaterial = new Material { name = "candle" };
		candle.fire_mesh.sharedMaterial = new Material { name = "fire" };
		candle.my_tex = new Texture[] { new Texture2D { name = "candle_red" }, new Texture2D { name = "candle_blue" } };
		return candle;
	}

	// Guide arrows: the controller and its arrows, each with its clips and its own mesh.
	static auto_arrow_con Arrows(Transform parent, int count, int mode)
	{
		auto_arrow_con arrows = Scenes.Child<auto_arrow_con>(parent, "auto_arrow");
		// work_mode picks the clip and the waiting arrows' alpha: mode 1 plays arrow_ani_01 with
		// them at alpha 0, mode 2 arrow_ani_02 with them at 1.
		arrows.work_mode = mode;
		arrows.auto_arrow = new auto_arrow_sub[count];
		for (int i = 0; i < count; i++)
			arrows.auto_arrow[i] = Scenes.WiredPiece<auto_arrow_sub>(arrows.transform, "arrow_" + i, arrow =>
			{
				arrow.main_script = arrows;
				arrow.my_ani = arrow.gameObject.AddComponent<Animation>();
				arrow.my_mesh_filter = arrow.gameObject.AddComponent<MeshFilter>();
				arrow.my_mesh_filter.sharedMesh = Scenes.SceneryMesh(4);
			});
		return arrows;
	}

	// The beam, its upper and lower flames, each with its clips; beam_data is the clip's event receiver.
	static beam_control Beam(Transform parent)
	{
		beam_control beam = Scenes.Child<beam_control>(parent, "beam_control");
		beam.beam_ani = Scenes.Child<Animation>(beam.transform, "beam");
		beam.fire_up_ani = Scenes.Child<Animation>(beam.transform, "fire_up");
		beam.fire_down_ani = Scenes.Child<Animation>(beam.transform, "fire_down");
		// The transforms are taken from the Animation objects, so the beam's scale and the flame
		// positions are read on the same objects the clips play on.
		beam.beam = beam.beam_ani.transform;
		beam.fire_up = beam.fire_up_ani.transform;
		beam.fire_down = beam.fire_down_ani.transform;
		// A message sent to the beam's object, as a clip event would send it, reaches beam_control
		// through beam_data.
		beam.beam_ani.gameObject.AddComponent<beam_data>().beam_con = beam;
		return beam;
	}

	static obj_random_speed RandomSpeed(Transform parent)
	{
		obj_random_speed prop = Scenes.Child<obj_random_speed>(parent, "prop");
		prop.my_ani = prop.gameObject.AddComponent<Animation>();
		return prop;
	}

	// The background characters whose faces animation events swap: flower eyes, the tin-man bird's mouth, the
	// robot's face.
	static flower_face_con Flower(Transform parent)
	{
		flower_face_con flower = Scenes.Child<flower_face_con>(parent, "flower");
		flower.my_ani = flower.gameObject.AddComponent<Animation>();
		flower.eye_1 = Scenes.Child<Transform>(flower.transform, "eye_1");
		flower.eye_2 = Scenes.Child<Transform>(flower.transform, "eye_2");
		return flower;
	}

	static tinman_bird_mouth_con TinmanBird(Transform parent)
	{
		tinman_bird_mouth_con bird = Scenes.Child<tinman_bird_mouth_con>(parent, "tinman_bird");
		bird.my_ani = bird.gameObject.AddComponent<Animation>();
		bird.mouth_1 = Scenes.Child<Transform>(bird.transform, "mouth_1");
		bird.mouth_2 = Scenes.Child<Transform>(bird.transform, "mouth_2");
		return bird;
	}

	static peterpan_bg_robot_con Robot(Transform parent)
	{
		peterpan_bg_robot_con robot = Scenes.Child<peterpan_bg_robot_con>(parent, "robot");
		robot.my_ani = robot.gameObject.AddComponent<Animation>();
		robot.face = new[] { Scenes.Child<Transform>(robot.transform, "face_a"), Scenes.Child<Transform>(robot.transform, "face_b"), Scenes.Child<Transform>(robot.transform, "face_c") };
		return robot;
	}

	// The fog: a grid mesh of rows (by z) of vertices (by x) that fog_test links by row and column.
	static fog_test Fog(Transform parent, int rows, int columns)
	{
		return Scenes.WiredPiece<fog_test>(parent, "fog", fog =>
		{
			Vector3[] vertices = new Vector3[rows * columns];
			for (int i = 0; i < vertices.Length; i++)
				vertices[i] = new Vector3(columns - 1 - i % columns, 0f, i / columns);
			fog.filter = fog.gameObject.AddComponent<MeshFilter>();
			fog.filter.sharedMesh = new Mesh { vertices = vertices };
		});
	}

	static FogMashCreater FogQuad(Transform parent, Vector3 position)
	{
		FogMashCreater quad = Scenes.Child<FogMashCreater>(parent, "fog_quad");
		// The filter starts empty for FogMashCreater to fill with its quad.
		quad.gameObject.AddComponent<MeshFilter>();
		quad.transform.position = position;
		return quad;
	}

	static test_uv_ani UvScroll(Transform parent)
	{
		test_uv_ani scroll = Scenes.Child<test_uv_ani>(parent, "uv_scroll");
		scroll.gameObject.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material { name = "water" } };
		return scroll;
	}

	static void Near(Color expected, Color actual)
	{
		// Colours are compared as four-vectors within 0.01, since an eased tint need not land
		// exactly on its target.
		Assert.True(Vector4.Distance(expected, actual) < 0.01f, expected + " is not " + actual);
	}

	[Fact]
	public void TheHubSwitchesTheWeatherAndAlwaysInitsToSunny()
	{
		graphic_event_controller hub = Scenes.WeatherHub();
		hub.weather = "night";
		hub.ok_number = hub.no_number = 3;
		// One frame of start puts the hub back to sunny and zeroes ok_number but leaves no_number
		// at 3.
		Engine.Run(1);
		Assert.Equal("sunny", hub.weather);
		Assert.Equal(0, hub.ok_number);
		Assert.Equal(3, hub.no_number);
		// Update_Weather toggles between sunny and night; Init_Weather below sets sunny from rain
		// too.
		hub.Update_Weather();
		Assert.Equal("night", hub.weather);
		hub.Update_Weather();
		Assert.Equal("sunny", hub.weather);
		hub.weather = "rain";
		hub.Init_Weather();
		Assert.Equal("sunny", hub.weather);
	}

	/// <summary>
	/// Rain is read as night by every follower here; only sunny brings the sunny tints and clears
	/// the stars to transparent black.
	/// </summary>
	[Theory]
	[InlineData("night", true)]
	[InlineData("sunny", false)]
	[InlineData("rain", false)]
	public void TheFollowersEaseTheirTintsToTheHubsWeather(string weather, bool night)
	{
		graphic_event_controller hub = Scenes.WeatherHub();
		graphic_colors p = hub.graphic_colors;
		sky_changer sky = Scenes.Sky(null);
		star_mover stars = Scenes.Stars(null);
		sun_mover sun = Scenes.Sun(null);
		cloud_mover cloud = ((GameObject)Object.Instantiate(Scenes.CloudPrefab("cloud"))).GetComponent<cloud_mover>();
		Engine.Run(2);
		hub.weather = "night";
		// Ten frames into night the stars' alpha is partway, between 0.2 and 0.8, so the change
		// eases over frames rather than snapping.
		Engine.Run(10);
		float early = stars.my_mesh_filter.mesh.colors[0].a;
		Assert.True(early > 0.2f && early < 0.8f);
		// Ninety more frames let the night fade finish before the weather under test is set and
		// given 100 frames.
		Engine.Run(90);
		hub.weather = weather;
		Engine.Run(100);
		Color[] skyColors = sky.my_mesh_filter.mesh.colors;
		// Sky colours 3 and 4 carry the lower and upper tints.
		Near(night || weather == "rain" ? p.sky_night_down : p.sky_sunny_down, skyColors[3]);
		Near(night || weather == "rain" ? p.sky_night_top : p.sky_sunny_top, skyColors[4]);
		Near(weather == "sunny" ? new Color(0, 0, 0, 0) : stars.night_color, stars.my_mesh_filter.mesh.colors[0]);
		Near(weather == "sunny" ? p.sun_sunny : p.sun_night, sun.my_mesh_filter.sharedMesh.colors[0]);
		Near(weather == "sunny" ? p.cl_sunny : p.cl_night, cloud.my_mesh_filter.sharedMesh.colors[0]);
	}

	[Fact]
	public void TheSunDipsAndRisesOnEachChange()
	{
		graphic_event_controller hub = Scenes.WeatherHub();
		sun_mover sun = Scenes.Sun(null);
		Engine.Run(2);
		Assert.Equal(new Vector3(0f, 7.5f, 0f), sun.transform.localPosition);
		// A change drops the sun to y -10 within 40 frames, then it climbs back to its rest at 7.5
		// and clears sun_move_start.
		hub.weather = "night";
		Assert.True(Engine.RunUntil(() => sun.transform.localPosition.y == -10f, 40));
		Assert.True(Engine.RunUntil(() => !sun.sun_move_start, 60));
		Assert.Equal(new Vector3(0f, 7.5f, 0f), sun.transform.localPosition);
	}

	[Theory]
	[InlineData("sunny", true)]
	[InlineData("night", true)]
	[InlineData("sunny", false)]
	public void WorkingPoolsLaunchIdleCloudsThatDriftToTheirEnd(string weather, bool work)
	{
		graphic_event_controller hub = Scenes.WeatherHub();
		cloud_controller pool = Scenes.CloudPool(null);
		lobby_cloud_con lobby = Scenes.LobbyClouds(null);
		Engine.Run(2);
		// The pool holds twelve cloud children, cloud_1 and cloud_2 first.
		Assert.Equal(12, pool.transform.childCount);
		Assert.Equal(new[] { "cloud_1(Clone)", "cloud_2(Clone)" }, pool.my_cloud.Take(2).Select(c => c.name));
		hub.weather = weather;
		// With work on, 1000 frames leave clouds flying in both pools, some between x -22 and 23;
		// with it off the two pools are not both flying.
		pool.work = lobby.work = work;
		Engine.Run(1000);
		int flying = pool.my_cloud_mover.Count(c => c.cloud_work), lobbyFlying = lobby.my_cloud_mover.Count(c => c.cloud_work);
		Assert.Equal(work, flying > 0 && lobbyFlying > 0);
		if (work)
		{
			Assert.Contains(pool.my_cloud, c => c.position.x > -22f && c.position.x < 23f);
			Assert.Contains(lobby.my_cloud, c => c.localPosition.x > -22f && c.localPosition.x < 23f);
		}
		// A cloud past its end is idle again, where it stopped.
		cloud_mover first = pool.my_cloud_mover[0];
		// x 24 lies beyond the range checked for flying clouds.
		first.transform.position = new Vector3(24f, 5f, 0f);
		Engine.Run(1);
		Assert.False(first.cloud_work);
	}

	[Fact]
	public void TheLobbySkyFadesOrSnapsToANamedPalette()
	{
		lobby_sky_color sky = Scenes.LobbySky(null);
		Mesh mesh = sky.my_mesh_filter.mesh;
		Assert.Equal(sky.area_color[1], mesh.colors[5]);
		// sky_color_order eases over frames: five frames in, colour 0 is short of the new palette,
		// and 80 more frames land colours 8, 3 and 13 on its three entries.
		sky.sky_color_order("stage_color");
		Engine.Run(5);
		Assert.NotEqual(sky.stage_color[0], mesh.colors[0]);
		Engine.Run(80);
		Assert.Equal(new[] { sky.stage_color[0], sky.stage_color[1], sky.stage_color[2] }, new[] { mesh.colors[8], mesh.colors[3], mesh.colors[13] });
		// sky_color_order_now sets the palette at once, with no frames run.
		sky.sky_color_order_now("area_02_color");
		Assert.Equal(sky.area_02_color[2], mesh.colors[12]);
		sky.sky_color_order("sunset");
		Engine.Run(5);
		Assert.Equal(sky.area_02_color[0], mesh.colors[0]);
	}

	[Theory]
	[InlineData(0, "back", 1, "back_1")]
	[InlineData(0, "front", -1, "front_-1")]
	[InlineData(2, "back", 2, null)]
	public void PlanetsTakeTheirSlotAndMoveOneAlongWithinTheLimits(int slot, string move, int after, string clip)
	{
		// Slot 0 starts at (0, 0, -6) at half alpha and slot 2 at (-14, 4, -6) hidden; back raises
		// mypos by one and front lowers it, each playing the clip named for the move and the new
		// slot, while back from slot 2 stays at 2 with no clip, so 2 is the upper limit.
		planet_mover planet = Scenes.Planet(null, slot);
		Engine.Run(1);
		Assert.Equal(slot == 0 ? new Vector3(0f, 0f, -6f) : new Vector3(-14f, 4f, -6f), planet.transform.localPosition);
		Assert.Equal(slot == 0 ? 0.5f : 0f, planet.planet_mesh_filter.mesh.colors[0].a);
		planet.planet_move(move);
		Assert.Equal(after, planet.mypos);
		Assert.Equal(clip != null, planet.my_ani.isPlaying);
		if (clip != null)
			Assert.True(planet.my_ani.IsPlaying(clip));
	}

	[Fact]
	public void TheCandleShowsItsFirstTextureAndPlaysTheOrderedClip()
	{
		candle_con candle = Candle(null);
		// change_show(0) turns on the body, flame and shadow, and the flame takes the first
		// texture.
		candle.change_show(0);
		Engine.Run(1);
		Assert.True(candle.my_mesh.enabled && candle.fire_mesh.enabled && candle.shadow_mesh.enabled);
		Assert.Equal("candle_red", candle.fire_mesh.material.GetTexture("_MainTex").name);
		// change_col(1) has not changed the body's texture by the time turn is ordered; turn plays
		// candle_turn and alive plays candle_idle.
		candle.change_col(1);
		candle.candle_order("turn");
		Assert.True(candle.my_ani.IsPlaying("candle_turn"));
		Assert.Equal("candle_red", candle.my_mesh.material.GetTexture("_MainTex").name);
		candle.candle_order("alive");
		Assert.True(candle.my_ani.IsPlaying("candle_idle"));
	}

	[Theory]
	[InlineData(1, "arrow_ani_01", 0f)]
	[InlineData(2, "arrow_ani_02", 1f)]
	public void ArrowsPlayInTurnEachHandingOnAtItsEnd(int mode, string clip, float alpha)
	{
		auto_arrow_con arrows = Arrows(null, 3, mode);
		// Arrow 0 starts its clip on the first frame while the others wait.
		Engine.Run(1);
		auto_arrow_sub[] all = arrows.auto_arrow;
		Assert.Equal(alpha, all[1].my_mesh_filter.mesh.colors[0].a);
		Assert.True(all[0].my_ani.IsPlaying(clip) && !all[1].my_ani.isPlaying);
		// check_end on each arrow hands the clip on, so after the three calls arrows 1 and 2 are
		// playing.
		all[0].check_end();
		all[1].check_end();
		all[2].check_end();
		Assert.True(all[1].my_ani.IsPlaying(clip) && all[2].my_ani.IsPlaying(clip));
		// After total_alpha 30 and then 55, colour 2 reads 0.3, the first of the two values as a
		// fraction.
		all[1].total_alpha(30);
		all[1].total_alpha(55);
		Assert.Equal(0.3f, all[1].my_mesh_filter.mesh.colors[2].a);
	}

	[Fact]
	public void TheBeamPlaysTheOrderedClipsAndKeepsItsFlameAtTheTip()
	{
		beam_control beam = Beam(null);
		beam.beam.localScale = new Vector3(1f, 2f, 1f);
		// With the beam scaled 2 in y, one frame sets the upper flame at y 2.15, so the flame
		// follows the beam's length.
		Engine.Run(1);
		Assert.Equal(new Vector3(0f, 2.15f, 0f), beam.fire_up.localPosition);
		beam.order("alive");
		Assert.True(beam.beam_ani.IsPlaying("beam_live") && beam.fire_up_ani.IsPlaying("live") && beam.fire_down_ani.IsPlaying("live"));
		// idle on the beam's object sets the beam and the lower flame to Default Take, and fly
		// then does the same for the upper flame.
		beam.beam_ani.gameObject.SendMessage("idle");
		Assert.True(beam.beam_ani.IsPlaying("Default Take") && beam.fire_down_ani.IsPlaying("Default Take"));
		beam.order("fly");
		Assert.True(beam.fire_up_ani.IsPlaying("Default Take"));
	}

	[Fact]
	public void RandomSpeedRerollsTheClipSpeedWithinItsRange()
	{
		obj_random_speed prop = RandomSpeed(null);
		prop.low_speed = 2f;
		prop.fast_speed = 3f;
		Engine.Run(2);
		// The speed drawn at start holds for the next 40 frames and is drawn again, within 2 to 3,
		// by 20 frames later.
		float first = prop.my_ani["action_1"].speed;
		Assert.InRange(first, 2f, 3f);
		Engine.Run(40);
		Assert.Equal(first, prop.my_ani["action_1"].speed);
		Engine.Run(20);
		Assert.InRange(prop.my_ani["action_1"].speed, 2f, 3f);
		Assert.NotEqual(first, prop.my_ani["action_1"].speed);
	}

	[Fact]
	public void AnimationEventsSwapFacesOnTheirOwnLayer()
	{
		flower_face_con flower = Flower(null);
		tinman_bird_mouth_con bird = TinmanBird(null);
		peterpan_bg_robot_con robot = Robot(null);
		Engine.Run(1);
		// Each face clip is set on layer 30, looping and blending, so it plays over the body's
		// clip.
		foreach (AnimationState s in new[] { flower.my_ani["face2"], bird.my_ani["mouth_1"], robot.my_ani["face_6"] })
			Assert.True(s.layer == 30 && s.wrapMode == WrapMode.Loop && s.blendMode == AnimationBlendMode.Blend);
		flower.gameObject.SendMessage("change_eye", 1);
		// change_mouth 7 plays mouth_2, and 1 afterwards plays mouth_1 and stops mouth_2.
		bird.gameObject.SendMessage("change_mouth", 7);
		robot.gameObject.SendMessage("change_face", 4);
		Assert.True(flower.my_ani.IsPlaying("face1") && bird.my_ani.IsPlaying("mouth_2") && robot.my_ani.IsPlaying("face_4"));
		bird.gameObject.SendMessage("change_mouth", 1);
		Assert.True(bird.my_ani.IsPlaying("mouth_1") && !bird.my_ani.IsPlaying("mouth_2"));
	}

	[Fact]
	public void FogMeshesAreBuiltAndClearedCellByCell()
	{
		FogMashCreater quad = FogQuad(null, new Vector3(2f, 3f, 0f));
		fog_test fog = Fog(null, 3, 4);
		Engine.Run(1);
		Mesh made = quad.GetComponent<MeshFilter>().mesh;
		// The quad is a unit square reaching right and down from its origin, split into triangles
		// 0-1-3 and 1-2-3; its position does not appear in its local vertices.
		Assert.Equal(new[] { new Vector3(0f, 0f, 0f), new Vector3(1f, 0f, 0f), new Vector3(1f, -1f, 0f), new Vector3(0f, -1f, 0f) }, made.vertices);
		Assert.Equal(new[] { 0, 1, 3, 1, 2, 3 }, made.triangles);
		// fog_test reads the 3 rows as width and the 4 columns as height.
		Assert.Equal(3, fog.width);
		Assert.Equal(4, fog.height);
		// Row 0 is the farthest z; column 0 the smallest x: vertex 8 (z 2, x 3) is row 0, column 3.
		fog.SetAlpha(3, 0);
		// SetAlpha marks the cell but leaves the mesh unchanged until Flush writes it: then vertex
		// 8 is clear and the other 11 of the 12 stay opaque.
		Assert.Equal(1f, fog.filter.mesh.colors[8].a);
		fog.Flush();
		Color[] colors = fog.filter.mesh.colors;
		Assert.Equal(0f, colors[8].a);
		Assert.Equal(11, colors.Count(c => c.a == 1f));
	}

	[Fact]
	public void TheUvScrollMovesWhileShownAndCatchesUpAfter()
	{
		test_uv_ani scroll = UvScroll(null);
		Renderer renderer = scroll.GetComponent<Renderer>();
		Engine.Run(50);
		// Fifty frames move the offset to 0.01; hidden for fifty more it stays there, and one
		// frame after it is shown again it reads 0.0202, that is 101 frames at 0.0002 each, the
		// hidden ones made up.
		Assert.Equal(0.01f, renderer.materials[0].GetTextureOffset("_MainTex").y, 4);
		renderer.enabled = false;
		Engine.Run(50);
		Assert.Equal(0.01f, renderer.materials[0].GetTextureOffset("_MainTex").y, 4);
		renderer.enabled = true;
		Engine.Run(1);
		Assert.Equal(0.0202f, renderer.materials[0].GetTextureOffset("_MainTex").y, 4);
	}

	[Fact]
	public void TheCookLaysItsFaceAndAppleClipsOverTheBodyAndItsEndStopsTheFaces()
	{
		cook_aniplayer cook = Scenes.Child<cook_aniplayer>(null, "cook");
		Animation ani = cook.gameObject.AddComponent<Animation>();
		Engine.Run(1);
		Assert.True(ani.IsPlaying("idle"));
		// Faces sit on layer 10 and apples on 15, above happy_3 on 5 and idle_sad on 1.
		Assert.True(ani["face_sad2"].layer == 10 && ani["face_sad2"].blendMode == AnimationBlendMode.Blend);
		Assert.True(ani["apple_1"].layer == 15 && ani["happy_3"].layer == 5 && ani["idle_sad"].layer == 1);
		ani.Play("face_happy");
		ani.Play("happy_1");
		// ani_end stops the face clip but leaves happy_1 and idle playing.
		cook.ani_end();
		Assert.True(!ani.IsPlaying("face_happy") && ani.IsPlaying("happy_1") && ani.IsPlaying("idle"));
	}

	// A walker of CharAnimationMgr: an Animator tagged "character" at x.
	static Animator Walker(string name, float x)
	{
		Animator walker = Scenes.Child<Animator>(null, name);
		walker.tag = "character";
		walker.transform.localPosition = new Vector3(x, 0f, 0f);
		return walker;
	}

	[Fact]
	public void TheCookIdlesThenWandersWhileAGuestWalksInActsAndLeaves()
	{
		Animator cook = Walker("cooker_front", 0f), guest = Walker("guest_back", 5f);
		CharAnimationMgr walkers = Scenes.Child<CharAnimationMgr>(null, "CharAnimationMgr");
		// The guest starts at x 5 outside the -4 to 4 range, walks in facing left with x scale -1,
		// acts at about x 1.1 near the event position at x 1, and is disabled after walking out to
		// about 3.5 on either side; the cook idles first and is walking or running while the guest
		// acts.
		walkers.minPosX = -4f;
		walkers.maxPosX = 4f;
		walkers.spawnTime = 2f;
		walkers.eventPosition = new Vector3(1f, 0f, 0f);
		Engine.Run(1);
		Assert.Equal("idle", cook.PlayingState(0));
		Engine.Run(150);
		Assert.Contains(guest.PlayingState(0), new[] { "walk", "run" });
		Assert.True(guest.transform.localPosition.x < 4f && guest.transform.localScale.x == -1f);
		Assert.True(Engine.RunUntil(() => guest.PlayingState(0) == "action_1", 300));
		Assert.Equal(1.1f, guest.transform.localPosition.x, 1);
		Assert.Contains(cook.PlayingState(0), new[] { "walk", "run" });
		Assert.True(Engine.RunUntil(() => !walkers.characters["guest_back"].enable, 1000));
		Assert.Equal(3.5f, Mathf.Abs(guest.transform.localPosition.x), 1);
	}

	[Fact]
	public void TheCatsClipEventIdlesItOrNowAndThenPlaysItsOtherAction()
	{
		cat_ani_con cat = Scenes.Child<cat_ani_con>(null, "cat");
		cat.my_ani = cat.gameObject.AddComponent<Animation>();
		cat.gameObject.SendMessage("change_ani", 1);
		Assert.True(cat.my_ani.IsPlaying("cat_idle"));
		// change_ani 1 idles; 2 plays cat_ani2 only on some calls, 3 to 20 of 100 with the fixed
		// seed, and the test idles the cat after each so the next roll starts from idle.
		int other = 0;
		for (int i = 0; i < 100; i++)
		{
			cat.gameObject.SendMessage("change_ani", 2);
			if (cat.my_ani.IsPlaying("cat_ani2"))
			{
				other++;
				cat.gameObject.SendMessage("change_ani", 1);
			}
		}
		Assert.InRange(other, 3, 20);
	}

	[Fact]
	public void BackgroundPiecesTakeTheirColoursTurnAroundAndSortByHeight()
	{
		bgalpha bg = Scenes.Child<bgalpha>(null, "bg");
		bg.gameObject.AddComponent<MeshFilter>().sharedMesh = Scenes.SceneryMesh(4);
		bg_chara_con chara = Scenes.Child<bg_chara_con>(null, "bg_chara");
		chara.my_mesh = chara.gameObject.AddComponent<SkinnedMeshRenderer>();
		chara.my_mesh.sharedMesh = Scenes.SceneryMesh(4);
		chara.transform.Rotate(Vector3.up * 30f);
		pg_obj_tran_z prop = Scenes.Child<pg_obj_tran_z>(null, "prop");
		prop.my_transform = prop.transform;
		prop.transform.position = new Vector3(1f, 50f, 3f);
		// One frame gives the bg mesh colours 1 and 2 at half alpha, the character's mesh all
		// white and a y angle of 180 from its 30, and moves the prop from z 3 to -199.5 at y 50.
		Engine.Run(1);
		Color[] gradient = bg.GetComponent<MeshFilter>().mesh.colors;
		Assert.Equal(new Color(0.573f, 1f, 0.824f, 0.5f), gradient[1]);
		Assert.Equal(new Color(0.796f, 1f, 0.404f, 0.5f), gradient[2]);
		Assert.All(chara.my_mesh.sharedMesh.colors, c => Assert.Equal(Color.white, c));
		Assert.Equal(180f, chara.transform.localEulerAngles.y, 3);
		Assert.Equal(new Vector3(1f, 50f, -199.5f), prop.transform.position);
	}

	[Fact]
	public void AUiCharacterFadesInTenthsAfterItsWidget()
	{
		ui_character_con chara = Scenes.Child<ui_character_con>(null, "ui_chara");
		chara.my_mesh = chara.gameObject.AddComponent<SkinnedMeshRenderer>();
		chara.my_mesh.sharedMesh = Scenes.SceneryMesh(4);
		chara.ui_order_no = 12;
		chara.start_alpha = 30;
		chara.get_alpha = Scenes.Child<UISprite>(chara.transform, "bg");
		Engine.Run(1);
		// start_alpha is a percentage, 30 giving 0.3, and ui_order_no becomes the sorting order.
		Assert.Equal(0.3f, chara.my_mesh.sharedMesh.colors[0].a);
		Assert.Equal(12, chara.my_mesh.sortingOrder);
		chara.get_alpha_bool = true;
		chara.get_alpha.alpha = 0.62f;
		// With get_alpha_bool on, the mesh follows its widget's alpha in tenths, 0.62 reading 0.6,
		// and total_alpha 55 then leaves it at 0.6.
		Engine.Run(1);
		Assert.Equal(0.6f, chara.my_mesh.sharedMesh.colors[3].a);
		chara.total_alpha(55);
		Assert.Equal(0.6f, chara.my_mesh.sharedMesh.colors[3].a);
	}

	[Fact]
	public void TheViewportCameraDrawsThePartOfTheScreenBetweenItsCorners()
	{
		Camera main = new GameObject("Main Camera").AddComponent<Camera>();
		main.tag = "MainCamera";
		main.orthographic = true;
		main.transform.position = new Vector3(0f, 0f, -10f);
		// The viewport object has its own Camera, whose rect and orthographic size UIViewport sets
		// from the two corners.
		UIViewport view = new GameObject("viewport", typeof(Camera)).AddComponent<UIViewport>();
		view.topLeft = Scenes.Child<Transform>(null, "top_left");
		view.topLeft.position = new Vector3(-1f, 2.5f, 0f);
		view.bottomRight = Scenes.Child<Transform>(null, "bottom_right");
		view.bottomRight.position = new Vector3(1f, -2.5f, 0f);
		Engine.Run(1);
		Camera cam = view.GetComponent<Camera>();
		// The main camera keeps the default orthographic size 5, a view 10 units tall, so corners
		// 5 units apart give a rect 0.5 high from 0.25, centred across the screen.
		Assert.Equal(0.25f, cam.rect.y, 3);
		Assert.Equal(0.5f, cam.rect.height, 3);
		Assert.Equal(0.5f, cam.rect.x + cam.rect.width / 2f, 3);
		Assert.Equal(0.5f, cam.orthographicSize, 3);
	}
}
