/*
 * While a collider stays in this trigger, removes its FloatableWater and WaterSpume components if
 * it has FloatableWater.
 */
using UnityEngine;

public class watercolliderdel : MonoBehaviour
{
	public void OnTriggerStay (Collider other)
	{
		FloatableWater water = other.gameObject.GetComponent<FloatableWater>();
		WaterSpume spume = other.gameObject.GetComponent<WaterSpume>();
        if (water)
		{
			Destroy (water);
			Destroy (spume);
		}
	}
}
