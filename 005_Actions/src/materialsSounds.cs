/*
 * Holds groups of textures, each with candidate sounds and effect prefabs. Start publishes the
 * component as a static instance, and the static getStepSoundEffect scans the groups for the given
 * texture, returning one random sound and effect from the first match.
 */
using UnityEngine;

public class materialsSounds : MonoBehaviour {

	public static materialsSounds MaterialsSounds;
	public materialSFXs[] materialsSFX = new materialSFXs[0];

	// Use this for initialization
	void Start () {
		MaterialsSounds = this;
	}

	[System.Serializable]
	public class materialSFXs {
		public Texture[] textures;
		public AudioClip[] sound;
		public GameObject[] effect;

		public AudioClip getRandomSND(){
			if (sound.Length == 0) return null;
			int random = Random.Range(0,sound.Length);
			return sound[random];
		}

		public GameObject getRandomEFCT(){
			if (effect.Length == 0) return null;
			int random = Random.Range(0,effect.Length);
			return effect[random];
		}
	}

	/// <summary>
	/// Returns false and nulls both outputs when no instance has started yet or no group lists the
	/// texture.
	/// </summary>
	public static bool getStepSoundEffect(Texture material, out AudioClip ac, out GameObject effect){
		if (MaterialsSounds != null ){
			foreach (var item in MaterialsSounds.materialsSFX){
				foreach(Texture tex in item.textures){
					if (tex == material){
						ac = item.getRandomSND();
						effect = item.getRandomEFCT();
						return true;
					}
				}
			}
		}

		Debug.Log (" sound not found for : " +material);
		ac = null;
		effect = null;
		return false;
	}
}
