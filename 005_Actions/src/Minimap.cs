/*
 * Keeps this object 1000 units above the Player-tagged object and turned to match its rotation.
 */
using UnityEngine;

public class miniMap : MonoBehaviour {
	
	private GameObject player;
    private Quaternion rotation = Quaternion.identity;
	public Transform Parent;
	private Transform playerTransform;
	private GameObject TP_Cam;
    private Transform thisTransform;

    void Start(){
		player = GameObject.FindGameObjectWithTag("Player");
		TP_Cam = GameObject.FindGameObjectWithTag ("TP_Cam");
		playerTransform = player.transform;
		thisTransform = this.gameObject.transform;
        
	}

	void Update ()
		{	
		thisTransform.position = playerTransform.position + Vector3.up * 1000;
        // Slerp clamps t, and Time.time * 0.5 reaches 1 after two seconds, so the rotation then
        // copies the player's.
        thisTransform.rotation = Quaternion.Slerp( thisTransform.rotation, player.transform.rotation, Time.time * 0.5f );
	}

}
