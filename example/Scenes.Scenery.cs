// The start's builders for the scenery pieces of the lobby: the weather hub and the sky, stars, sun and clouds that
// follow it, the cloud pools, the lobby sky gradient and the planets.
using System;
using UnityEngine;

public static partial class Scenes
{
	// A mesh of n vertices laid out in rows of four (the art's meshes are not shipped).
	public static Mesh SceneryMesh(int n)
	{
		Vector3[] vertices = new Vector3[n];
		for (int i = 0; i < n; i++)
			vertices[i] = new Vector3(i % 4, i / 4, 0f);
		return new Mesh { vertices = vertices };
	}

	// A piece wired before it wakes, as the scene file's values are there before Awake.
	public static T WiredPiece<T>(Transform parent, string name, Action<T> wire) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.parent = parent;
		T piece = go.AddComponent<T>();
		wire(piece);
		go.SetActive(true);
		return piece;
	}

	// The weather hub the followers find by name, with its sunny and night palette.
	public static graphic_event_controller WeatherHub()
	{
		graphic_event_controller hub = new GameObject("Graphic_Event_Controller").AddComponent<graphic_event_controller>();
		hub.graphic_colors = new graphic_colors {
			sun_sunny = new Color(1f, 0.9f, 0.5f, 1f), sun_night = new Color(0.7f, 0.7f, 0.9f, 1f),
			sky_sunny_top = new Color(0.4f, 0.7f, 1f, 1f), sky_sunny_down = new Color(0.8f, 0.9f, 1f, 1f),
			sky_night_top = new Color(0f, 0f, 0.2f, 1f), sky_night_down = new Color(0.2f, 0.1f, 0.4f, 1f),
			cl_sunny = Color.white, cl_night = new Color(0.4f, 0.4f, 0.5f, 1f),
			all_sunny = Color.white, all_night = new Color(0.5f, 0.5f, 0.6f, 1f) };
		return hub;
	}

	public static sky_changer Sky(Transform parent)
	{
		sky_changer sky = Child<sky_changer>(parent, "sky");
		sky.my_mesh_filter = sky.gameObject.AddComponent<MeshFilter>();
		sky.my_mesh_filter.sharedMesh = SceneryMesh(8);
		return sky;
	}

	public static star_mover Stars(Transform parent)
	{
		star_mover stars = Child<star_mover>(parent, "stars");
		stars.my_mesh_filter = stars.gameObject.AddComponent<MeshFilter>();
		stars.my_mesh_filter.sharedMesh = SceneryMesh(4);
		stars.night_color = new Color(1f, 1f, 0.8f, 1f);
		return stars;
	}

	public static sun_mover Sun(Transform parent)
	{
		sun_mover sun = Child<sun_mover>(parent, "sun");
		sun.gameObject.AddComponent<Animation>();
		sun.my_mesh_filter = sun.gameObject.AddComponent<SkinnedMeshRenderer>();
		sun.my_mesh_filter.sharedMesh = SceneryMesh(4);
		return sun;
	}

	// A cloud prefab for the weather pool: its clip "action", and a skinned mesh all its copies share.
	public static GameObject CloudPrefab(string name)
	{
		return Engine.Asset(() =>
		{
			cloud_mover cloud = new GameObject(name, typeof(Animation)).AddComponent<cloud_mover>();
			cloud.my_mesh_filter = cloud.gameObject.AddComponent<SkinnedMeshRenderer>();
			cloud.my_mesh_filter.sharedMesh = SceneryMesh(4);
			return cloud.gameObject;
		});
	}

	public static cloud_controller CloudPool(Transform parent)
	{
		cloud_controller pool = Child<cloud_controller>(parent, "cloud_controller");
		pool.cloud1 = CloudPrefab("cloud_1");
		pool.cloud2 = CloudPrefab("cloud_2");
		return pool;
	}

	public static lobby_cloud_con LobbyClouds(Transform parent)
	{
		lobby_cloud_con pool = Child<lobby_cloud_con>(parent, "lobby_cloud_con");
		pool.cloud1 = Prefab("lobby_cloud", typeof(lobby_cloud_mover));
		return pool;
	}

	// The lobby sky: a 14-vertex gradient mesh and its five three-colour palettes.
	public static lobby_sky_color LobbySky(Transform parent)
	{
		return WiredPiece<lobby_sky_color>(parent, "lobby_sky", sky =>
		{
			sky.my_mesh_filter = sky.gameObject.AddComponent<MeshFilter>();
			sky.my_mesh_filter.sharedMesh = SceneryMesh(14);
			sky.area_color = new[] { new Color(0.3f, 0.6f, 1f, 1f), new Color(0.6f, 0.8f, 1f, 1f), Color.white };
			sky.stage_color = new[] { new Color(1f, 0.6f, 0.3f, 1f), new Color(1f, 0.8f, 0.5f, 1f), new Color(1f, 1f, 0.8f, 1f) };
			sky.area_01_color = new[] { new Color(0.2f, 0.8f, 0.3f, 1f), new Color(0.5f, 0.9f, 0.5f, 1f), Color.white };
			sky.area_02_color = new[] { new Color(0.8f, 0.3f, 0.6f, 1f), new Color(0.9f, 0.6f, 0.8f, 1f), Color.white };
			sky.area_03_color = new[] { new Color(0.1f, 0.1f, 0.3f, 1f), new Color(0.3f, 0.2f, 0.5f, 1f), Color.white };
		});
	}

	// The weather as the lobby holds it: the hub and what follows it (sky, stars, sun, the cloud pool at work, a tinted
	// prop, the bird and the cat), and the button that switches the weather.
	static GameObject Weather(Transform parent)
	{
		graphic_event_controller hub = WeatherHub();
		Transform t = Child<Transform>(parent, "weather");
		Sky(t);
		Stars(t);
		Sun(t);
		CloudPool(t).work = true;
		ani_n_color prop = Child<ani_n_color>(t, "prop");
		prop.my_mesh_filter = prop.gameObject.AddComponent<MeshFilter>();
		prop.my_mesh_filter.sharedMesh = SceneryMesh(4);
		byung_ani_base bird = Child<byung_ani_base>(t, "byung");
		bird.gameObject.AddComponent<Animation>();
		bird.my_mesh_filter = bird.gameObject.AddComponent<SkinnedMeshRenderer>();
		bird.my_mesh_filter.sharedMesh = SceneryMesh(4);
		// The cat beside the bird: its clips idle_<emotion> (idle_big_happy_1 to _4), bingo and wrong.
		cat_ani_base cat = Child<cat_ani_base>(t, "cat");
		cat.transform.localPosition = new Vector3(2f, 0f, 0f);
		cat.gameObject.AddComponent<Animation>();
		cat.my_mesh_filter = cat.gameObject.AddComponent<SkinnedMeshRenderer>();
		cat.my_mesh_filter.sharedMesh = SceneryMesh(4);
		return Button(t, "weather_button", hub.gameObject, "Update_Weather");
	}

	// What the weather shows: the hub's weather, the sun's tint and height, the sky's top, the stars' alpha, the clouds'
	// and the prop's tint, the cat's clip.
	static string WeatherShown()
	{
		sun_mover sun = UnityEngine.Object.FindObjectOfType<sun_mover>();
		graphic_event_controller hub = UnityEngine.Object.FindObjectOfType<graphic_event_controller>();
		Animation cat = UnityEngine.Object.FindObjectOfType<cat_ani_base>().my_ani;
		return "weather: " + hub.weather + ", sun " + sun.my_mesh_filter.sharedMesh.colors[0] + " at y " + sun.transform.localPosition.y
			+ ", sky top " + UnityEngine.Object.FindObjectOfType<sky_changer>().my_mesh_filter.mesh.colors[4] + ", stars alpha " + UnityEngine.Object.FindObjectOfType<star_mover>().my_mesh_filter.mesh.colors[0].a.ToString("F2")
			+ ", clouds " + UnityEngine.Object.FindObjectOfType<cloud_mover>().my_mesh_filter.sharedMesh.colors[0] + ", prop " + UnityEngine.Object.FindObjectOfType<ani_n_color>().my_mesh_filter.mesh.colors[0]
			+ ", cat " + Array.Find(new[] { "bingo", "wrong", "idle_" + hub.emotion }, cat.IsPlaying);
	}

	// A planet of the ring at its slot.
	public static planet_mover Planet(Transform parent, int slot)
	{
		planet_mover planet = Child<planet_mover>(parent, "planet_" + slot);
		planet.my_ani = planet.gameObject.AddComponent<Animation>();
		planet.planet_mesh_filter = planet.gameObject.AddComponent<MeshFilter>();
		planet.planet_mesh_filter.sharedMesh = SceneryMesh(4);
		planet.mypos = slot;
		return planet;
	}
}
