/*
 * Scores and breaks a wooden block from the speed of its own rigidbody when it collides.
 * OnCollisionEnter picks one of three bands and sets "GUI score" to 3, 2 or 1, then resets it to 0
 * after a short wait. The fast band destroys the block outright, and the slow band adds one to
 * damage. Update reads damage every frame: it swaps in Texture at 1 and Texture2 at 2, and at 3 or
 * more it adds 5 to the stored and live score and removes the block.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class collisionWood : MonoBehaviour {

public int damage; // Damage to building...
public Texture2D Texture; // Corresponding Destroyed Texture 1...
public Texture2D Texture2; // Corresponding Destroyed Texture 2...


public virtual IEnumerator OnCollisionEnter (Collision theCollision)
{


	// Only this block's own speed is tested, so a speed of 12 against something not named
	// "Ammo(Clone)" skips the second band and lands here as one damage.
	if (rigidbody.velocity.magnitude > 14) // Max impact...
	{      
		Debug.Log(rigidbody.velocity.magnitude);
		ProfilePrefs.SetInt("GUI score", 3);
    	yield return new WaitForSeconds(0.001f);
		ProfilePrefs.SetInt("GUI score", 0);
		Destroy(gameObject);
	}

	else if (rigidbody.velocity.magnitude > 10 && theCollision.gameObject.name == "Ammo(Clone)") // Medium, making sure collision is with ammo...
	{
		Debug.Log(rigidbody.velocity.magnitude);
		ProfilePrefs.SetInt("GUI score", 2);
    	yield return new WaitForSeconds(0.001f);
		ProfilePrefs.SetInt("GUI score", 0);	
		Destroy(gameObject);
	}


	else if (rigidbody.velocity.magnitude > 4.5) // Minimum...
	{
		ProfilePrefs.SetInt("GUI score", 1);
    	yield return new WaitForSeconds(0.001f);
		ProfilePrefs.SetInt("GUI score", 0);
        damage = damage + 1;
	}

} 

public virtual void Update ()
{
	// Removing the physics parts stops collisions, so damage can no longer change.
	if (ProfilePrefs.GetInt("isInPlay") == 5) // For menu...
	{
		Destroy(collider);
		Destroy(rigidbody);
	}


	if (damage >= 3) // Destroyed Building...
	{
	    int currentLevel = ProfilePrefs.GetInt("AngryUnity_LevelIndex", 0);
		int currentScore = ProfilePrefs.GetInt("AngryUnity_LevelScore_"+ currentLevel.ToString( ), 0);
	
		currentScore = currentScore + 5;
		
		CurrentMiniGame.Score += 5;
				
		ProfilePrefs.SetInt( "AngryUnity_LevelScore_" + currentLevel.ToString( ), currentScore );
	    Destroy(this.gameObject);
 	}


	// These checks run every frame, so the texture is assigned again on each frame while damage
	// stays at 1 or 2.
	if (damage == 1) // Copy/Paste function to assign destroyed image to level textures... Texture first destruction...
		if (Texture) 
		{
			Debug.Log ("Texture Loaded Sucessfully...");
			renderer.material.mainTexture = Texture;
		} 

		else Debug.Log ("Unable to Load texture...");


	if (damage == 2) // Texture second destruction...
		if (Texture2) 
		{
			Debug.Log ("Texture Loaded Sucessfully...");
			renderer.material.mainTexture = Texture2;
		} 

		else Debug.Log ("Unable to Load texture...");

}


}
