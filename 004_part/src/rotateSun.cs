using UnityEngine;
[System.Serializable]
public class rotateSun : MonoBehaviour {

	// Update is called once per frame
	public virtual void Update () {
	
		// 0.5 degrees per frame, not scaled by deltaTime, so the spin speed follows the frame
		// rate.
		transform.Rotate(0,0,0.5f);
	
	}
}
