/*
 * Each frame moves this marker to one of four fixed points, one per seat 1 to 4, so it follows
 * whose turn it is; any other turn value leaves it in place.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class selection : MonoBehaviour
{
	public virtual void Update()
	{
		int current = game.turn;
		if (current == 1) {
			this.gameObject.transform.position = new UnityEngine.Vector3(27, 0.3f, 27);
		} else {
			if (current == 2) {
				this.gameObject.transform.position = new UnityEngine.Vector3(27, 0.3f, -27);
			} else {
				if (current == 3) {
					this.gameObject.transform.position = new UnityEngine.Vector3(-27, 0.3f, -27);
				} else {
					if (current == 4) {
						this.gameObject.transform.position = new UnityEngine.Vector3(-27, 0.3f, 27);
					}
				}
			}
		}
	}
}
