/*
 * Spawns the Rod prefab once after create becomes true, optionally setting its z scale to sc, and
 * replaces it when backspace is pressed. While MTGlobals.PlayerStuck is nonzero, it also replaces
 * the copy each time stuckTimer passes 13.
 */
using System;
using UnityEngine;
[Serializable]
public class bj : MonoBehaviour
{
	public GameObject Rod;

	public float sc;

	public bool enablescale;

	public GameObject @object;

	private bool ones;

	private float stuckTimer;

	public bool create;

	private bool twos;

	public bj()
	{
		sc = 5.053642f;
		ones = true;
		twos = true;
	}

	public virtual void Update()
	{
		if (create && twos)
		{
			twos = false;
			@object = (GameObject)Instantiate(Rod, transform.position, transform.rotation);
			if (enablescale)
			{
				Vector3 localScale = @object.transform.localScale;
				localScale.z = sc;
				@object.transform.localScale = localScale;
			}
		}
		if (!Input.GetKeyDown("backspace"))
		{
			ones = true;
		}
		if (Input.GetKeyDown("backspace") && ones && create)
		{
			ones = false;
			Destroy(@object);
			@object = (GameObject)Instantiate(Rod, transform.position, transform.rotation);
		}
		// stuckTimer is not reset when PlayerStuck returns to 0, so it carries its value into the
		// next stuck period.
		if (MTGlobals.PlayerStuck != 0)
		{
			if (!(stuckTimer <= 13f))
			{
				stuckTimer = 0;
				ones = false;
				Destroy(@object);
				@object = (GameObject)Instantiate(Rod, transform.position, transform.rotation);
			}
			// The timer rises by 5 per second, so it passes 13 after about 2.6 s, and a respawn
			// follows roughly that often.
			stuckTimer += Time.deltaTime * 10 / 2;
		}
	}

	public virtual void Main()
	{
	}
}
