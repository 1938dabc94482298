using UnityEngine;
using System;
/// <summary>
/// Copies inspector-assigned clips into statics so Configs.Init can play them without a reference.
/// </summary>
[Serializable]
public class SoundsConfig {
	public AudioClip _StartClip;
	[NonSerialized]
	public static AudioClip StartClip;
	public AudioClip _MainClip;
	[NonSerialized]
	public static AudioClip MainClip;
public virtual void Init () {
		StartClip = _StartClip;
		MainClip = _MainClip;
}
}
