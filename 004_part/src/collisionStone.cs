/*
 * Same scheme as the glass block, with higher limits: speed above 20 breaks it, above 12 breaks it
 * when hit by "Ammo(Clone)", and above 5 adds one damage. Each graded hit pulses "GUI score" to 3,
 * 2 or 1 and back to 0. Update swaps textures at damage 1 and 2, and at damage 3 or more it awards
 * 10 points.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class collisionStone : MonoBehaviour
{
	public int damage;
	
	public  Texture2D Texture;
	
	public  Texture2D Texture2;

  
	public virtual IEnumerator OnCollisionEnter(Collision theCollision)
	{
		if(!(rigidbody.velocity.magnitude <= 20)){
		ProfilePrefs.SetInt("GUI score", 3);
		yield return new WaitForSeconds(0.001f);
		ProfilePrefs.SetInt("GUI score", 0);
		Debug.Log(rigidbody.velocity.magnitude);
		
		
		Destroy(gameObject);
	}else if ( ( !(rigidbody.velocity.magnitude <= 12) ) && (theCollision.gameObject.name == "Ammo(Clone)") ){
		Debug.Log(rigidbody.velocity.magnitude);
		ProfilePrefs.SetInt("GUI score", 2);
		yield return new WaitForSeconds(0.001f);
		ProfilePrefs.SetInt("GUI score", 0);
		Destroy(gameObject);
		
		
	} else if(!(rigidbody.velocity.magnitude <= 5)){
		ProfilePrefs.SetInt("GUI score", 1);
		yield return new WaitForSeconds(0.001f);
		ProfilePrefs.SetInt("GUI score", 0);
		damage++;
	
	}
		
		
		
		
	}
	
	
	public virtual void Update()
	{
		
		
		
		
		if(ProfilePrefs.GetInt("isInPlay")==5){
				Destroy(collider);
				Destroy(rigidbody);
		}
		
		// Awarding and destroying happen in the same frame, so the 10 points are added once per
		// stone, and the saved per-level score grows by the same amount.
		if(damage >= 3){
			
			int levelIndex = ProfilePrefs.GetInt( "AngryUnity_LevelIndex", 0 );
			int levelScore = ProfilePrefs.GetInt( "AngryUnity_LevelScore_" + levelIndex, 0 );
			levelScore = levelScore + 10;
			CurrentMiniGame.Score = CurrentMiniGame.Score + 10;

			ProfilePrefs.SetInt( "AngryUnity_LevelScore_" + levelIndex, levelScore );
			Destroy(gameObject);
		}
		
		if(damage == 1){
		if(Texture)
		{
		Debug.Log("Texture Loaded Sucessfully...");
		renderer.material.mainTexture = Texture;
		}
		else{
		Debug.Log("Unable to Load texture...");
		}	
		}
		
		if(damage == 2 ){
		if(Texture2)
		{
		Debug.Log("Texture Loaded Sucessfully...");
		renderer.material.mainTexture = Texture2;
		}
		else{
		Debug.Log("Unable to Load texture...");
		}	
		}
		
	}
	
	
    public virtual void Main()
	{
	}
}
