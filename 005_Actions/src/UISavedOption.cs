/*
 * Persists a checkbox's state in ProfilePrefs: OnEnable restores it, and OnDisable or a click on a
 * child checkbox saves it. A checkbox on this object is stored as "true" or "false"; otherwise the
 * name of the checked child is stored.
 */
using UnityEngine;

/// <summary>
/// This script saves and restores the state of a checkbox, or the name of the checked checkbox among its children, using ProfilePrefs.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Saved Option")]
public class UISavedOption : MonoBehaviour
{
	public string keyName;

	/// <summary>
	/// An empty keyName falls back to "NGUI State: " plus the GameObject name.
	/// </summary>
	string key { get { return string.IsNullOrEmpty(keyName) ? "NGUI State: " + name : keyName; } }

	void OnEnable()
	{
		string s = ProfilePrefs.GetString(this.key);
		// A missing or empty stored value leaves every checkbox as it is.
		if (!string.IsNullOrEmpty(s))
		{
			UICheckbox cb = GetComponent<UICheckbox>();

			if (cb != null)
			{
				cb.isChecked = (s == "true");
			}
			else
			{
				UICheckbox[] cbs = GetComponentsInChildren<UICheckbox>();

				for (int i = 0, imax = cbs.Length; i < imax; ++i)
				{
					UICheckbox c = cbs[i];
					// Removing before adding keeps a single Save handler per checkbox across
					// repeated enables.
					UIEventListener.Get(c.gameObject).onClick -= Save;
					c.isChecked = (c.name == s);
					Debug.Log(s);
					UIEventListener.Get(c.gameObject).onClick += Save;
				}
			}
		}
	}

	/// <summary>
	/// Null is fine because Save never reads its argument.
	/// </summary>
	void OnDisable() { Save(null); }

	void Save (GameObject go)
	{
		UICheckbox cb = GetComponent<UICheckbox>();

		if (cb != null)
		{
			ProfilePrefs.SetString(key, cb.isChecked ? "true" : "false");
		}
		else
		{
			UICheckbox[] cbs = GetComponentsInChildren<UICheckbox>();

			for (int i = 0, imax = cbs.Length; i < imax; ++i)
			{
				UICheckbox c = cbs[i];

				// Only the first checked child is saved; if none is checked, the stored value is
				// left unchanged.
				if (c.isChecked)
				{
					ProfilePrefs.SetString(key, c.name);
					break;
				}
			}
		}
	}
}
