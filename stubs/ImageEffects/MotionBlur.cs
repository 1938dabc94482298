// Stand-in for Unity Standard Assets' MotionBlur image effect (no renderer: a plain component).
using UnityEngine;

public class MotionBlur : MonoBehaviour { }
