using UnityEngine;

/// <summary>
/// Scene-tree helpers used by the GUI scripts.
/// </summary>
public static class utiles
{
	/// <summary>
	/// The first descendant of root (depth first, root itself excluded) with exactly this name, or
	/// null when there is none.
	/// </summary>
	public static GameObject findChildByName(GameObject root, string name)
	{
		foreach (Transform child in root.transform)
		{
			if (child.name == name)
				return child.gameObject;
			GameObject found = findChildByName(child.gameObject, name);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>
	/// Sets enabled on every T component of root and its descendants, inactive ones included.
	/// </summary>
	public static void enableByType<T>(Transform root, bool enabled) where T : Behaviour
	{
		T component = root.GetComponent<T>();
		if (component != null)
			component.enabled = enabled;
		foreach (Transform child in root)
			enableByType<T>(child, enabled);
	}
}
