/*
 * Spawns the player's chosen car prefab at this object's position and rotation when the scene
 * loads, then stores that spawn point in shared globals. Awake picks the car from a profile
 * setting, and Start afterwards restores normal game speed.
 */
using UnityEngine;

public class CarGenerator : MonoBehaviour
{
	
	
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	
	private object playercar;
	
	public void Start() {
		
		Time.timeScale = 1.0f;
	}
	
	public void Awake () {
		
		
		// The key is built from the stored current player name, then the profile number, then
		// "car"; a stored 1 to 4 picks car1 to car4.
		if ( ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName")+MTGlobals.profilenumber + "car") == 1)
		{
			playercar = Instantiate(car1, transform.position, transform.rotation);
		}
		else if ( ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName")+MTGlobals.profilenumber + "car") == 2)
		{
			playercar = Instantiate(car2, transform.position, transform.rotation);
		}
		else if ( ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName")+MTGlobals.profilenumber + "car") == 3)
		{
			playercar = Instantiate(car3, transform.position, transform.rotation);
		}
		else if ( ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName")+MTGlobals.profilenumber + "car") == 4)
		{
			playercar = Instantiate(car4, transform.position, transform.rotation);
		}
		else
		{
			// Any other stored value falls back to car1.
			playercar = Instantiate(car1, transform.position, transform.rotation);
		}
		
		MTGlobals.uni_check_x = transform.position.x;
		MTGlobals.uni_check_y = transform.position.y;
		MTGlobals.uni_check_z = transform.position.z;
		
	}
}
