/*
 * Shows one model from the list at a time, starting with the first; an on-screen button steps to
 * the next and wraps from the last back to the first.
 */
using UnityEngine;

public class playerCustomization : MonoBehaviour {
	public GameObject [] Models;
	private int index;
	
	void Start() {
		if (Models.Length > 0) {
			index = 0;
			setModel(index);
		}
	}
	
	void OnGUI() {
		if (GUI.Button(new Rect (100,100,100,100),">>")) {
			index = index + 1 < Models.Length ? index + 1: 0;
			setModel(index);
		}
	}
	
	void setModel(int ind) {
		foreach (GameObject model in Models) {
			model.SetActiveRecursively(false);
		}
		Models[ind].SetActiveRecursively(true);
	}
}
