/*
 * Empty MonoBehaviour: Start and Main do nothing, so attaching it has no effect.
 */
using System;
using UnityEngine;
[Serializable]
public class concrate_slider : MonoBehaviour
{
	public concrate_slider()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Main()
	{
	}
}
