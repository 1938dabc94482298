using UnityEngine;

/// <summary>
/// Marks a ball-trail copy made by ShadowObjectsGenerator. StartDelete fades the copy out over
/// fadeTime seconds and then destroys it.
/// </summary>
public class ShadowObjects : MonoBehaviour {
	public float fadeTime = 0.5f;
	
	private bool deleting = false;
	
	public void StartDelete () {
		deleting = true;
	}
	
	void Update () {
		if (!deleting) {
			return;
		}
		Color c = renderer.material.color;
		c.a -= Time.deltaTime / fadeTime;
		renderer.material.color = c;
		if (c.a <= 0) {
			Destroy(gameObject);
		}
	}
}
