/*
 * After create becomes true, spawns the Rod prefab once as a child of this object and optionally
 * sets its z scale to sc. Pressing backspace replaces it with a fresh child copy. When
 * MTGlobals.PlayerStuck becomes nonzero it replaces the copy once, and it re-arms only after
 * PlayerStuck returns to 0.
 */
using System;
using UnityEngine;
[Serializable]
public class WaterSpumCreator : MonoBehaviour
{
	public GameObject Rod;

	public float sc;

	public bool enablescale;

	public GameObject @object;

	private bool ones;

	private float stuckTimer;

	public bool create;

	private bool twos;

	private bool onesstruck;

	public WaterSpumCreator()
	{
		sc = 5.053642f;
		ones = true;
		twos = true;
		onesstruck = true;
	}

	public virtual void Update()
	{
		// twos makes the first spawn happen once, on the first frame create is true.
		if (create && twos)
		{
			twos = false;
			@object = (GameObject)Instantiate(Rod, transform.position, transform.rotation);
			@object.transform.parent = transform;
			if (enablescale)
			{
				Vector3 localScale = @object.transform.localScale;
				localScale.z = sc;
				@object.transform.localScale = localScale;
			}
		}
		// ones re-arms on every frame without a backspace press, so each press causes at most one
		// respawn.
		if (!Input.GetKeyDown("backspace"))
		{
			ones = true;
		}
		if (Input.GetKeyDown("backspace") && ones && create)
		{
			ones = false;
			Destroy(@object);
			@object = (GameObject)Instantiate(Rod, transform.position, transform.rotation);
			@object.transform.parent = transform;
		}
		if (MTGlobals.PlayerStuck != 0 && create && onesstruck)
		{
			onesstruck = false;
			ones = false;
			Destroy(@object);
			// This copy is neither parented to this transform nor given the sc scale.
			@object = (GameObject)Instantiate(Rod, transform.position, transform.rotation);
		}
		if (MTGlobals.PlayerStuck == 0)
		{
			onesstruck = true;
		}
	}

	public virtual void Main()
	{
	}
}
