/*
 * Keeps material references assigned in the inspector and republishes them as static fields that
 * other code reads without holding this object; the statics stay null until Init has run, so Init
 * must come before any reader.
 */
using UnityEngine;
using System;
/// <summary>
/// Copies inspector-assigned room and alley materials into statics for Configs.Init.
/// </summary>
[Serializable]
public class MaterialsConfig {
	public Material _Back;
	[NonSerialized]
	public static Material Back;
	public Material _Roof;
	[NonSerialized]
	public static Material Roof;
	public Material _Walls;
	[NonSerialized]
	public static Material Walls;
	public Material _Colons;
	[NonSerialized]
	public static Material Colons;
	public Material _Alley;
	[NonSerialized]
	public static Material Alley;
	public Material _Floor;
	[NonSerialized]
	public static Material Floor;
	public Material _AlleyBorderCap;
	[NonSerialized]
	public static Material AlleyBorderCap;
	public Material _AlleyBorder;
	[NonSerialized]
	public static Material AlleyBorder;
	public Material _AlleyTopBorder;
	[NonSerialized]
	public static Material AlleyTopBorder;
/// <summary>
/// Each call overwrites all nine statics, so the last instance initialized wins, and an unassigned
/// inspector slot sets its static to null.
/// </summary>
public virtual void Init () {
		Back = _Back;
		Roof = _Roof;
		Walls = _Walls;
		Colons = _Colons;
		Alley = _Alley;
		Floor = _Floor;
		AlleyBorderCap = _AlleyBorderCap;
		AlleyBorder = _AlleyBorder;
		AlleyTopBorder = _AlleyTopBorder;
}
}
