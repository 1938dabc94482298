// Stand-in for Unity's Resources, TextAsset and ScriptableObject: a data asset is read from Resources/<path>.json beside the
// program into a new object of the asked type (public fields by name), a prefab from {"components": [script names]};
// a prefab the host was given is returned as it is; anything else is a blank placeholder.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			string name = Path.GetFileName(path);
			if (Host.Prefabs.TryGetValue(path, out Object prefab) && type.IsInstanceOfType(prefab)) return prefab;
			if (File.Exists(file) && (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type)))
			{
				GameObject asset = (GameObject)Host.Placeholder(typeof(GameObject), name);
				foreach (string component in JsonSerializer.Deserialize<Prefab>(File.ReadAllText(file), options).components) asset.AddComponent(component);
				return typeof(Component).IsAssignableFrom(type) ? asset.GetComponent(type) : asset;
			}
			if (File.Exists(file))
			{
				Object data = (Object)JsonSerializer.Deserialize(File.ReadAllText(file), type, options);
				data.name = name;
				return data;
			}
			return Host.Placeholder(type == typeof(Object) ? typeof(GameObject) : type, name);
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
		class Prefab { public string[] components = new string[0]; }
	}

	public class TextAsset : Object
	{
		public string text = "";
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}
}
