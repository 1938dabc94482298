/*
 * Component holding one GameObject reference, effect, set in the Inspector.
 */
using UnityEngine;

public class CollisionParticleEffect : MonoBehaviour {

	public GameObject effect;
}
