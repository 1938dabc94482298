/*
 * Gives the root of cube[i] the texture textures[i] for each i from 0 through the saved
 * killredlevel.
 */
using UnityEngine;

[System.Serializable]
public class scenes : MonoBehaviour
{
	

public Transform[]  cube ;
public Texture[]  textures ;
	
void  Start (){

	for (int i = 0; i<= ProfilePrefs.GetInt("killredlevel");i++)
		cube[i].root.renderer.material.mainTexture = textures[i];

}
	
	
}
