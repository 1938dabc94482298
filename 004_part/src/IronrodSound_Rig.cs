/*
 * Backspace puts this rigidbody to sleep and snaps its rotation to a fixed angle, and any
 * collision wakes it again. When the collider carries a Car, the audio volume is set to the master
 * volume.
 */
using System; using System.Collections; using UnityEngine;

[Serializable]
public class IronrodSound_Rig : MonoBehaviour
{
	public Car car;
	public Vector3 eulerAngleVelocity;

	public IronrodSound_Rig() => eulerAngleVelocity = new Vector3(334.0052f, 0f, 0f);

	public virtual void Update()
	{
		if (Input.GetKeyDown("backspace"))
		{
			rigidbody.Sleep();
			transform.rotation = Quaternion.Euler(eulerAngleVelocity);
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		rigidbody.WakeUp();
		Car component = ((Car)collision.gameObject.GetComponent(typeof(Car)));
		if ((bool)component) audio.volume = MTGlobals.uni_mastervolume;
	}

	public virtual IEnumerator playsound()
	{
		audio.Play();
		yield return new WaitForSeconds(0.5f);
	}
}
