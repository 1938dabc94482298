using DamageSystem.Base;
using Level.Characters;
using UnityAdapter.Args;
using UnityEngine;

// The small scene-building helpers the test files share (imported with `using static Scene;`).
static class Scene
{
	// A component as a scene holds it: its fields are linked before it wakes.
	public static T Make<T>(string name, System.Action<T> link = null) where T : Component
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		T c = g.AddComponent<T>();
		link?.Invoke(c);
		g.SetActive(true);
		return c;
	}

	// The truck game's fresh start: no profile prefs and every MTGlobals field at its type's default.
	public static void ResetTruck()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		foreach (System.Reflection.FieldInfo f in typeof(MTGlobals).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
			f.SetValue(null, f.FieldType == typeof(string) ? "" : f.FieldType.IsValueType ? System.Activator.CreateInstance(f.FieldType) : null);
	}

	// A prefab asset (not in the scene), under the given parent if any.
	public static GameObject Asset(string name, GameObject parent = null)
	{
		GameObject g = (GameObject)Host.Placeholder(typeof(GameObject), name);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	// A tagged sphere collider, to send in trigger messages.
	public static Collider Thing(string name, string tag) { return new GameObject(name, typeof(SphereCollider)) { tag = tag }.collider; }

	// The number of objects of that name in the scene.
	public static int Count(string name) { return System.Array.FindAll((GameObject[])Object.FindObjectsOfType(typeof(GameObject)), g => g.name == name).Length; }

	// Whether an OnGUI control of the last frame shows the text.
	public static bool Shows(string text) { return Host.Controls.Exists(c => c.text == text); }

	// A left click, pressed for one frame and let go for the next, at the screen point of a world point.
	public static void MouseClick(Camera cam, Vector3 world)
	{
		Host.Mouse(cam.WorldToScreenPoint(world));
		Host.MouseButton(0, true);
		Host.Frame();
		Host.MouseButton(0, false);
		Host.Frame();
	}

	// The platformer level as Facade builds it, with its player (tag "Player", layer 8, 100 lifepoints) spawned at the
	// origin; configure sets the rest of the level's config.
	public static Level.Level PlayerLevel(System.Action<ApplicationCoreConfig> configure = null)
	{
		ApplicationCoreConfig config = new GameObject("Core").AddComponent<ApplicationCoreConfig>();
		PlayerCharacter player = (PlayerCharacter)Host.Placeholder(typeof(PlayerCharacter), "Player");
		player.tag = "Player";
		player.gameObject.layer = 8;
		player.MaxAirSpeed = 100f;
		player.GetComponent<HealthProperty>().CfgMaxLifepoints = 100;
		config.CfgPlayerCharacterPrefab = player.transform;
		config.CfgPlayerTag = "Player";
		config.CfgPlayerLayer = 8;
		configure?.Invoke(config);
		Communication.Communication communication = new Communication.Communication();
		Level.Level level = new Level.Level(communication, new Inventory.Inventory(communication, config), config);
		level.SpawnNewPlayerCharacter(Vector3.zero);
		return level;
	}
}
