/*
 * Destroys its own game object once its animation has stopped playing.
 */
using System; using UnityEngine;

[Serializable]
public class Killme_AnimationEnd : MonoBehaviour
{
	public virtual void Update()
	{
		if (!animation.isPlaying) UnityEngine.Object.Destroy(gameObject);
	}
}
