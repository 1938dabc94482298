/*
 * Keeps lives in step with triggers: leaving BirdEnemy subtracts one, entering LifePlayer adds
 * one, and each change copies GuiLife.scorelife into CurrentMiniGame.Lives, as Start does.
 */
using UnityEngine;

[System.Serializable]
public class OldBoyGuiLife : MonoBehaviour
{
	public int count ;
	
	public virtual void Start()
	{
		CurrentMiniGame.Lives = GuiLife.scorelife;
	}
	
	public virtual void OnTriggerExit (Collider other)											
	{
		if (other.tag == "BirdEnemy")
		{
			count--;
			GuiLife.scorelife--;
			CurrentMiniGame.Lives = GuiLife.scorelife;
		}
	}	
	public virtual void OnTriggerEnter (Collider other)											
	{
		if (other.tag == "LifePlayer")
		{
			count++;
			GuiLife.scorelife++;
			CurrentMiniGame.Lives = GuiLife.scorelife;
		}
	}
}
