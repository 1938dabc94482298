// Stand-in for NGUI 2.x's UIAtlas and UIFont assets (no images or glyphs).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
}
