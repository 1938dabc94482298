/*
 * MonoBehaviour holding one prefab reference; Start and Update do nothing.
 */
using UnityEngine;

public class PrefabOnObject : MonoBehaviour
{
	public GameObject prefab;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
