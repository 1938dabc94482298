using UnityEngine;

[System.Serializable]
public class GuiLife : MonoBehaviour
{
	// Lives left in this play; OldBoyGuiLife adds and takes them and shows them as CurrentMiniGame.Lives.
	public static int scorelife ;
	public int startLives = 3 ;
	
	public virtual void Awake()
	{
		// Statics outlive the scene, so each play starts from startLives before any Start reads it.
		scorelife = startLives ;
	}
}
