/*
 * Plays this object's audio, at the master volume minus 0.2, whenever something carrying a Car
 * component collides with it.
 */
using System; using System.Collections; using UnityEngine;

[Serializable]
public class IronrodSound : MonoBehaviour
{
	public Car car;

	public virtual void OnCollisionEnter(Collision collision)
	{
		Car component = ((Car)collision.gameObject.GetComponent(typeof(Car)));
		if ((bool)component)
		{
			audio.volume = (MTGlobals.uni_mastervolume - 0.2f);
			StartCoroutine_Auto(playsound());
		}
	}

	public virtual IEnumerator playsound()
	{
		audio.Play();
		yield return new WaitForSeconds(0.5f);
	}
}
