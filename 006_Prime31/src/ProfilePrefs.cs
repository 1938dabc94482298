/*
 * Keeps a per-profile key/value store of ints, floats and strings in memory, like PlayerPrefs, and
 * saves it as JSON through PRMGR under the current profile index. Accessors call Validate first,
 * which picks the active profile on first use: the index saved in PlayerPrefs, else the first
 * non-empty valid profile, else a new profile 0 named "Player". Setters mark the store dirty.
 * Serialize writes only while dirty with a profile selected, and Initialize reloads from PRMGR and
 * clears dirty. Open and Create serialize the outgoing profile before switching.
 */
using System.Collections.Generic;
using System;
using LitJson;
using UnityEngine;

public class ProfilePrefs
{
	public delegate void OnProfileInitialized ();
	static public event OnProfileInitialized ProfileInitialized;
	public delegate void OnProfileSerialize ();
	static public event OnProfileSerialize ProfileSerialize;
	public delegate void OnProfileCreated ();
	static public event OnProfileCreated ProfileCreated;

	/// <summary>
	/// Guards against re-entry: Validate raises events through Initialize and Serialize, and a
	/// handler that calls any accessor returns early here instead of recursing.
	/// </summary>
	private static bool validating = false;
	private static bool dirty = true;
	private static Data data = new Data ();
	/// <summary>
	/// -1 means no profile is resolved yet; Validate replaces it on first use.
	/// </summary>
	private static int profileIndex = -1;
	private static bool initialized = false;

	public static int ProfileIndex { get { return profileIndex; } }
	public static bool Dirty { get { return dirty; } }

	public static void SetInt (string key, int value) {
		Validate ();

		dirty = true;

		// If data.integers already contains the key, overwrite its value with new value.
		// If not, simply add it and assign value.
		if (data.integers.ContainsKey(key)) {
			data.integers[key] = value;
		} else {
			data.integers.Add(key, value);
		}
	}

	public static int GetInt (string key) {
		return GetInt (key, 0);
	}

	public static int GetInt (string key, int int_value) {
		Validate ();

		int value;
		if (data.integers.TryGetValue (key, out value))
			int_value = value;
		return int_value;
	}

	public static void SetFloat (string key, float value) {
		Validate ();

		dirty = true;

		// If data.floats already contains the key, overwrite its value with new value.
		// If not, simply add it and assign value.
		if (data.floats.ContainsKey(key)) {
			data.floats[key] = value;
		} else {
			data.floats.Add(key, value);
		}
	}

	public static float GetFloat (string key) {
		return GetFloat (key, 0);
	}

	public static float GetFloat (string key, float float_value) {
		Validate ();
		
		var temp = data.floats;
		// Floats are held as double, so reads narrow back to float; a float written by SetFloat
		// widens exactly.
		double value;
		if (temp.TryGetValue (key, out value))
			float_value = (float)value;
		return float_value;
	}

	public static void SetString (string key, string value) {
		Validate ();

		dirty = true;

		// If data.strings already contains the key, overwrite its value with new value.
		// If not, simply add it and assign value.
		if (data.strings.ContainsKey(key)) {
			data.strings[key] = value;
		} else {
			data.strings.Add(key, value);
		}
	}

	public static string GetString (string key) {
		return GetString (key, String.Empty);
	}

	public static string GetString (string key, string value) {
		Validate ();

		string tmpValue;
		if (data.strings.TryGetValue (key, out tmpValue))
			value = tmpValue;
		return value;
	}

	public static bool HasKey (string key) {
		Validate ();

		// Each setter writes only its own dictionary, so one key can exist in several at once;
		// DeleteKey removes it from all three.
		return data.strings.ContainsKey (key) ||
			   data.integers.ContainsKey (key) ||
			   data.floats.ContainsKey (key);
	}

	public static bool HasString (string key) {
		Validate ();

		return data.strings.ContainsKey (key);
	}

	/// <summary>
	/// Leaves the index at -1, so the next Validate resolves a profile from scratch; the dirty
	/// store is not written while the index is -1.
	/// </summary>
	public static void DestroyAll () {
		Cleanup ();

		PRMGR.Instance.DeleteProfile(0);
		PRMGR.Instance.DeleteProfile(1);
		PRMGR.Instance.DeleteProfile(2);

		profileIndex = -1;
	}

	/// <summary>
	/// Clears memory only; stored JSON stays until the next Serialize writes the empty store.
	/// </summary>
	public static void DeleteAll () {
		Cleanup ();
	}

	public static void DeleteKey (string key) {
		Validate ();

		dirty = true;

		data.integers.Remove (key);
		data.floats.Remove (key);
		data.strings.Remove (key);
	}

	public static void Flush () {
		Save ();
	}

	public static void Cleanup () {
		data = new Data ();
		dirty = true;
	}

	public static void Save () {
		Validate ();

		Serialize ();
	}

	public static void Open (int prfIndex) {
		// Saves the outgoing profile under its old index before the switch.
		Serialize ();

		profileIndex = prfIndex;
		PlayerPrefs.SetInt ("profileIndex", profileIndex);

		// If the requested slot is empty, Validate moves to another profile or creates profile 0,
		// and Initialize then loads that one.
		Validate ();

		Initialize ();
	}

	public static void Create (int prfIndex, String name) {
		Serialize ();

		// An occupied slot makes the whole call do nothing.
		if (PRMGR.Instance.IsProfileEmpty(prfIndex)) {
			PRMGR.Instance.CreateProfile(prfIndex, name);
			profileIndex = prfIndex;
			PlayerPrefs.SetInt("profileIndex", profileIndex);

			data = new Data();

			if (ProfileCreated != null)
				ProfileCreated();

			if (ProfileInitialized != null)
				ProfileInitialized();

			// Writes only if dirty, for example after a handler called a setter.
			Serialize();
		}
	}

	/// <summary>
	/// Scores go to PRMGR directly, not into the key/value store.
	/// </summary>
	public static void Level (string level, float score) {
		Validate ();

		PRMGR.Instance.PushProfileScore (profileIndex, level, score);
	}

	public static float Score {
		get {
			Validate ();

			return PRMGR.Instance.GetProfileScore (profileIndex);
		}
		set {
			Validate ();

			PRMGR.Instance.SetProfileScore (profileIndex, value);
		}
	}

	public static int Xp {
		get {
			Validate ();

			return PRMGR.Instance.GetProfileXp (profileIndex);
		}
		set {
			Validate ();

			PRMGR.Instance.SetProfileXp (profileIndex, value);
		}
	}

	private static void OnDownloadDatabaseEvent () {
		Initialize ();
	}

	private static void Serialize () {
		// Fires on every call, even when nothing is written, so listeners can set values before
		// the dirty check.
		if (ProfileSerialize != null)
			ProfileSerialize ();

		if (dirty && profileIndex != -1) {
			dirty = false;
			String json = data.Serialize ();
			PRMGR.Instance.SetProfilePrefs (profileIndex, json);
		}
	}

	private static void Initialize () {
		var json = PRMGR.Instance.GetProfilePrefs (profileIndex);
		var tmp = Data.Initialize (json);

		// A null result from deserializing falls back to an empty store.
		if (tmp != null)
			data = tmp;
		else
			data = new Data ();

		dirty = false;

		if (ProfileInitialized != null)
			ProfileInitialized ();
	}

	public static void Validate () {
		if (validating)
			return;
		
		// Outside play mode no profile is resolved; accessors work on the in-memory store alone.
		if (!Application.isPlaying)
			return;

		if (!initialized) {
			initialized = true;
			// Subscribed once, so each database download reloads the current profile.
			PRMGR.DownloadDatabaseEvent += OnDownloadDatabaseEvent;
		}
		validating = true;

		// Example: with 2 saved in PlayerPrefs and profile 2 non-empty, profile 2 loads and the
		// block below is skipped.
		if (profileIndex == -1)	{
			profileIndex = PlayerPrefs.GetInt ("profileIndex", -1);

			if (!PRMGR.Instance.IsProfileEmpty(profileIndex)) {
				Initialize ();
			}
		}

		if (PRMGR.Instance.IsProfileEmpty(profileIndex)) {
			profileIndex = -1;
			// Scans upward while IsValidProfileIndex holds; with 0 empty and 1 filled, profile 1
			// is selected, saved and loaded.
			for (int i = 0; PRMGR.Instance.IsValidProfileIndex(i); ++i) {
				if (!PRMGR.Instance.IsProfileEmpty(i)) {
					profileIndex = i;
					PlayerPrefs.SetInt("profileIndex", profileIndex);
					Initialize();
					break;
				}
			}

			if (profileIndex == -1) {
				profileIndex = 0;
				PlayerPrefs.SetInt("profileIndex", profileIndex);
				PRMGR.Instance.CreateProfile(profileIndex, "Player");
				// Cleanup sets dirty, so the Serialize below writes the new empty store.
				Cleanup ();

				if (ProfileCreated != null)
					ProfileCreated();

				if (ProfileInitialized != null)
					ProfileInitialized ();

				Serialize();
			}
		}

		// Reset only at the end, so nested calls during load or creation skip validation.
		validating = false;
	}

	/// <summary>
	/// Public fields are what JsonMapper reads and fills when converting to and from JSON.
	/// </summary>
	private class Data
	{
		public Dictionary<string, string> strings = new Dictionary<string, string>();
		public Dictionary<string, int> integers = new Dictionary<string, int>();
		public Dictionary<string, double> floats = new Dictionary<string, double>();

		public Data() {}

		public string Serialize () {
			string json = JsonMapper.ToJson (this);

			return json;
		}

		public static Data Initialize (string json) {
			Data data = JsonMapper.ToObject<Data> (json);

			return data;
		}
	}
}
