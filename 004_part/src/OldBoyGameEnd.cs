/*
 * When a Player-tagged collider enters, shows GuiWelcome and GuiSave, waits two seconds, then ends
 * the level through CurrentMiniGame.FinishLevel.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OldBoyGameEnd : MonoBehaviour
{
	public Transform GuiWelcome ;
	public Transform GuiSave ;
	
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
		{
			//Create
			Instantiate (GuiWelcome);
			Instantiate (GuiSave);
			//Wait
			yield return new WaitForSeconds(2);
			
			//new lvl
			CurrentMiniGame.FinishLevel();
		}
	}
}
