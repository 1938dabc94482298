/*
 * Shakes the object it sits on by offsetting its position from a saved rest position in a random
 * direction, scaled by a magnitude that other code raises through the static IncreaseMagnitude and
 * that drains over time. Start must run before IncreaseMagnitude, since Start is where the static
 * instance is set.
 */
using UnityEngine;

[System.Serializable]
public class CameraShake : MonoBehaviour
{
	public float maximumMagnitude = 1.0f;
	public float baseTranslationFactor = 0.01f;
	public float baseRotationFactor = 0.01f;
	public float decreaseRate = 1.0f;

	static public CameraShake cameraShake;

	private float currentMagnitude;
	private Vector3 originalPosition;
	private Quaternion originalRotation;

	private Transform t;

	/// <summary>
	/// Cache components, set camera and save position
	/// </summary>
	public void Start ()
	{
		t = GetComponent<Transform> ();
		cameraShake = this;
		originalPosition = t.position;
		originalRotation = t.rotation;
	}

	/// <summary>
	/// Apply translation
	/// </summary>
	public void LateUpdate ()
	{
		if (currentMagnitude > 0)
		{
			if (Application.loadedLevelName == "MenuScene")
			{
				originalPosition = t.position;
				originalRotation = t.rotation;
			}

			// The offset grows with magnitude, so a magnitude of 2 with a factor of 0.01 moves the
			// object at most 0.02 units from rest.
			t.position = originalPosition + (Random.insideUnitSphere * baseTranslationFactor * currentMagnitude);

			currentMagnitude -= decreaseRate * Time.deltaTime;
		}
		else
		{
			currentMagnitude = 0;
		}
	}

	/// <summary>
	/// Used to start the shake
	/// </summary>
	/// <param name="amount">Amount.</param>
	public static void IncreaseMagnitude (float amount)
	{
		cameraShake.currentMagnitude += amount;
		// Caps the sum, so with a maximum of 1, a call with 2 leaves the magnitude at 1.
		cameraShake.currentMagnitude = Mathf.Min(cameraShake.currentMagnitude, cameraShake.maximumMagnitude);
	}
}
