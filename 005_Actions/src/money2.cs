/*
 * Repeating coin pickup: touching it adds its value of 1 through PlayerPrefsAll, grants XP on
 * milestone totals and refreshes the reward effect and map GUI. The coin is then hidden and
 * uncollectable for 60 seconds before reappearing. Start also gives each coin a random animation
 * speed.
 */
using UnityEngine;
using System.Collections;

public class money2 : MonoBehaviour {
	
	public enum Values  {
		
		low,
		medium,
		high 
	}
	public Values Value;
	
	int  val;
	int 	min;
	int 	max;
	
	void Start () 
	{
		bt_setCoinValue();
		setCoinSpeed();
	}
	
	void bt_setCoinValue ()
	{
		
		val = 1;
	}
	
	void setCoinSpeed ()
	{
		// One speed between 0.3 and 2.0 is applied to every state of the coin's own Animation, or
		// of its first child's when it has none.
		float speed = Random.Range(0.3f, 2.0f);
		
		Animation anim = null; 
		
		if(animation)
			anim = animation;
		else
			anim = transform.GetChild(0).animation;
		
		foreach (AnimationState state in anim) 
		{
			state.speed = speed;
		}
	}
	
	void OnTriggerEnter (Collider otherCollider) 
	{
		// Is this trigger due to the player hitting the Coin ?...
		// If so, set the shared preferences....................
		if (otherCollider.CompareTag ("Player")) {
			
			// Find the player score then add the value of the COIN to this...
			
			PlayerPrefsAll.CollectMoney(val);
				
			int newCoinScore = PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney");
			// XP is granted only when the new money total is a positive exact multiple of
			// Economy.XP_REQ_COINS.
			if(newCoinScore % Economy.XP_REQ_COINS == 0 && newCoinScore > 0)
			{
				PlayerPrefsAll.CollectXP(Economy.COINS_XP);
			}
				
			GUI_Manager.Effects_GUIGO.SendMessage("ShowRewardEffect","cash", SendMessageOptions.DontRequireReceiver);
			StartCoroutine(ActivateLater());
			GUI_Manager.Map_GUI.SendMessage("UpdateData", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Hides the renderer (own or first child's) and disables the collider so the coin cannot be
	/// picked up again, then restores both after 60 seconds.
	/// </summary>
	IEnumerator ActivateLater()
	{
		if(gameObject.renderer)
		{
			gameObject.renderer.enabled = false;
		}
			
		else if(transform.GetChild(0).renderer)
		{
			transform.GetChild(0).renderer.enabled=false;
		}
		
		collider.enabled=false;
		
		yield return new WaitForSeconds(60);
		
		if(gameObject.renderer)
		{
			gameObject.renderer.enabled = true;
		}
			
		else if(transform.GetChild(0).renderer)
		{
			transform.GetChild(0).renderer.enabled=true;
		}
		
		collider.enabled=true;
	}
}
