/*
 * Plays a flipbook explosion. frame advances by animationSpeed per second and is rounded to pick a
 * texture while the object drifts left at 3.2 units per second; the object is destroyed on
 * reaching the last texture index or after 2 seconds.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class explosionPlay : MonoBehaviour
{
	public Texture[] animationTextures;

	public float frame;

	public float animationSpeed;

	public virtual void Start()
	{
		UnityEngine.Object.Destroy(gameObject, 2f);
	}

	public virtual void Update()
	{
		if (!(frame < animationTextures.Length - 1))
		{
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Object.DestroyImmediate(gameObject);
		}
		else
		{
			transform.Translate(new Vector3((0f - Time.deltaTime) * 3.2f, 0f, 0f));
			renderer.material.mainTexture = animationTextures[Mathf.RoundToInt(frame)];
			frame += animationSpeed * Time.deltaTime;
		}
	}

	public virtual void Main()
	{
	}
}
