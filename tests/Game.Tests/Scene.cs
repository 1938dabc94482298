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
}
