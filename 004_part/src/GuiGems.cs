using UnityEngine;

[System.Serializable]
public class GuiGems : MonoBehaviour
{
	// Gems collected in this play; ScoreGemGui adds to it.
	public static int scoregem ;
	
	public virtual void Awake()
	{
		// Statics outlive the scene, so each play starts from no gems before any Start reads it.
		scoregem = 0 ;
	}
}
