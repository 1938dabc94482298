/*
 * Turns this object every frame to face the main camera.
 */
using System; using UnityEngine;

[Serializable]
public class LookAt : MonoBehaviour
{
	public virtual void Update() => transform.LookAt(Camera.main.transform);
}
