/*
 * Replaces the mesh a skinned renderer draws with one loaded by name from Resources, either from
 * the option list at the current index or, through an on-screen button, a fixed name.
 */
using UnityEngine;

public class ChangeSkinnedMesh : MonoBehaviour {
	public SkinnedMeshRenderer skinnedMesh;
	public string[] SkinnedMeshOptions;
	int index;
	void UpdateMesh () {
		skinnedMesh.sharedMesh = Resources.Load(SkinnedMeshOptions[index], typeof(Mesh)) as Mesh;
	}
	
	void WearItem(string itemName) {
		skinnedMesh.sharedMesh = Resources.Load(SkinnedMeshOptions[index], typeof(Mesh)) as Mesh;
	}
	
	void OnGUI() {
		if (GUI.Button (new Rect (100, 100, 100, 100), "NextMesh")) {
			skinnedMesh.sharedMesh = Resources.Load("boy_kandora_01", typeof(Mesh)) as Mesh;
		}
	}
}
