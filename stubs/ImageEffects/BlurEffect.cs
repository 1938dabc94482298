// Stand-in for Unity Standard Assets' BlurEffect image effect (no renderer: a plain component).
using UnityEngine;

public class BlurEffect : MonoBehaviour { }
