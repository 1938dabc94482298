/*
 * Forwards LifePlayer trigger entries as a PlayerHealt message to this object's components.
 */
using UnityEngine;

[System.Serializable]
public class OldBoyLifes : MonoBehaviour
{
	public virtual void OnTriggerEnter (Collider other)											
	{
		if (other.tag == "LifePlayer")
		this.SendMessage("PlayerHealt");
	}
}
