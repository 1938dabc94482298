/*
 * Scrolls the object left at speed units per second and destroys it once its x drops below -7.3.
 */
using UnityEngine;
[System.Serializable]
public class moveObject : MonoBehaviour {

	public float speed=0.5f;

	public virtual void Start () {

	}
	
	public virtual void Update () {
	
		transform.Translate(new Vector3(-Time.deltaTime * speed,0,0));

		if (transform.position.x >= -7.3f){
			
		}else Destroy(this.gameObject);
	}
}
