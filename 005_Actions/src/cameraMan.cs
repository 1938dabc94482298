using UnityEngine;

/// <summary>
/// The map camera. It follows the player from behind and above; while cameraPlaces holds a place
/// and a target (a chest or a buried treasure) it flies to the place and looks at the target.
/// </summary>
public class cameraMan : MonoBehaviour
{
	[System.Serializable]
	public class CameraPlaces
	{
		public Transform place;
		public Transform target;
	}

	public CameraPlaces cameraPlaces = new CameraPlaces();
	public Transform player;
	public float distance = 6f;
	public float height = 3f;
	public float smoothness = 3f;

	/// <summary>
	/// Called by playerControlScript every LateUpdate with the player's step speed (1 while
	/// jumping). A faster player pulls the camera back and makes it catch up faster, so running at
	/// 8 keeps it 2 units further away than standing.
	/// </summary>
	public void iUpdate(float speed)
	{
		if (player == null)
		{
			GameObject go = GameObject.FindWithTag("Player");
			if (go == null)
				return;
			player = go.transform;
		}

		Vector3 goal;
		Transform lookAt;
		if (cameraPlaces.place != null && cameraPlaces.target != null)
		{
			goal = cameraPlaces.place.position;
			lookAt = cameraPlaces.target;
		}
		else
		{
			goal = player.position - player.forward * (distance + Mathf.Abs(speed) * 0.25f) + Vector3.up * height;
			lookAt = player;
		}

		transform.position = Vector3.Lerp(transform.position, goal, Mathf.Clamp01(Time.deltaTime * (smoothness + Mathf.Abs(speed))));
		transform.LookAt(lookAt);
	}
}
