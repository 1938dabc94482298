/*
 * Pickup that disappears after about four seconds, or when a Player-tagged collider enters its
 * trigger, in which case it first spawns particle and sound objects at its position.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Gems : MonoBehaviour {
	
	public GameObject GemsParticle;
	public GameObject GemsSound;
	
	public virtual void Update () {
		 StartCoroutine (GemsDestroy());
	}
     
    public virtual IEnumerator GemsDestroy () {
		yield return new WaitForSeconds (4);
		Destroy(gameObject);
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if (other.tag == "Player")
		OldGems ();
	}
			
	public virtual void OldGems () {
		Instantiate (GemsParticle, transform.position, transform.rotation);
		Instantiate (GemsSound, transform.position, transform.rotation);
		Destroy(gameObject);
	}
}
