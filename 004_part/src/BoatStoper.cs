using UnityEngine;

[System.Serializable]
public class BoatStoper : MonoBehaviour
{
	public GameObject boat;
	private Boat boatscript;

	 /// <summary>
	 /// Boat is located by its instantiated name "Boat(Clone)".
	 /// </summary>
	 public void Start () {
	boat = GameObject.Find("Boat(Clone)");
	}
	 public void Update () {

		// Looked up again every frame so a newly spawned boat is found; the component is read only
		// while a boat exists.
		boat = GameObject.Find("Boat(Clone)");
		if (boat != null)
			boatscript = (Boat)boat.GetComponent(typeof(Boat));
		
		}
	/// <summary>
	/// Hides the boat's hint when anything collides with this object.
	/// </summary>
	public void OnCollisionEnter(Collision collisionInfo){boatscript.display = false;
	}
}
