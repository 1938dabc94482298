using UnityEngine;
using System;
/// <summary>
/// The textures group of the bowling settings (Configs._Textures); nothing reads a texture from it.
/// </summary>
[Serializable]
public class TexturesConfig {
}
