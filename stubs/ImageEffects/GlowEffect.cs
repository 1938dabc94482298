// Stand-in for Unity Standard Assets' GlowEffect image effect (no renderer: keeps its settings only).
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
	public float glowIntensity = 1.5f;
}
