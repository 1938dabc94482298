/*
 * Grades each hit by this block's own rigidbody speed: above 13 it breaks, above 8 it breaks if
 * hit by "Ammo(Clone)", and above 4.5 it gains one damage. Each graded hit briefly sets "GUI
 * score" to 3, 2 or 1 and then resets it to 0. Update shows damage with textures and removes the
 * block at damage 3.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class collisionGlass : MonoBehaviour
{
	public int damage;
	
	public  Texture2D Texture;
	
	public  Texture2D Texture2;
	
	
	public virtual IEnumerator OnCollisionEnter(Collision theCollision)
	{

	if(!(rigidbody.velocity.magnitude <= 13)){
		ProfilePrefs.SetInt("GUI score", 3);
		// The coroutine yields at least one frame, so the nonzero "GUI score" can be read before
		// it is reset; the speed logged afterwards is read after the wait.
		yield return new WaitForSeconds(0.001f);
		ProfilePrefs.SetInt("GUI score", 0);
		Debug.Log(rigidbody.velocity.magnitude);
		
		
		Destroy(gameObject);
	}else if ( ( !(rigidbody.velocity.magnitude <= 8) ) && (theCollision.gameObject.name == "Ammo(Clone)") ){
		Debug.Log(rigidbody.velocity.magnitude);
		ProfilePrefs.SetInt("GUI score", 2);
		yield return new WaitForSeconds(0.001f);
		ProfilePrefs.SetInt("GUI score", 0);
		Destroy(gameObject);
		
		
	} else if(!(rigidbody.velocity.magnitude <= 4.5f)){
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
		
		// Example: three hits at speed 6 reach damage 3, so 5 is added both to the score saved
		// under the current "AngryUnity_LevelIndex" and to CurrentMiniGame.Score.
		if(damage >= 3){
			
			
			int levelIndex = ProfilePrefs.GetInt( "AngryUnity_LevelIndex", 0 );
			int levelScore = ProfilePrefs.GetInt( "AngryUnity_LevelScore_" + levelIndex, 0 );
			levelScore = levelScore + 5;
			CurrentMiniGame.Score = CurrentMiniGame.Score + 5;

			ProfilePrefs.SetInt( "AngryUnity_LevelScore_" + levelIndex, levelScore );
			Destroy(gameObject);
		}
		
		// Textures are reassigned every frame while damage stays at 1 or 2, and a missing texture
		// is only logged.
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
