using UnityEngine;
using System.Collections;

[System.Serializable]
public class OldBoyDie : MonoBehaviour
{
	//Destroy OldBoy
	public GameObject  DeadEfx ;
   
	/// <summary>
	/// Unity runs this as a coroutine. FinishLevel follows 1.5 s after entry, and each matching
	/// entry starts its own wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		//Destroy OldBoy Enviroment
		if (other.tag == "DestroyOldBoy")
		{
			//Destroy Efx
			if (DeadEfx)
			Instantiate (DeadEfx, transform.position, Quaternion.identity);
			
			//Wait
			yield return new WaitForSeconds(1.5f);
			
			//newi level
			CurrentMiniGame.FinishLevel();
		}
	}
}
