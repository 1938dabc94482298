// Stand-in for the racing package's BaseCheckpointManager (records the checkpoints each vehicle passes, in order).
using System.Collections.Generic;
using UnityEngine;

public class BaseCheckpointManager
{
	public static readonly BaseCheckpointManager instance = new BaseCheckpointManager();

	public readonly Dictionary<Rigidbody, List<Collider>> passed = new Dictionary<Rigidbody, List<Collider>>();

	public void RegisterCheckpoint(Rigidbody vehicle, Collider checkpoint)
	{
		List<Collider> list;
		if (!passed.TryGetValue(vehicle, out list)) passed[vehicle] = list = new List<Collider>();
		list.Add(checkpoint);
	}
}
