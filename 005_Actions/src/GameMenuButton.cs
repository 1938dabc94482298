/*
 * Drives a menu button's visuals: lock overlay, coming-soon marker and a star rating showing at
 * most one star sprite.
 */
using UnityEngine;

public class GameMenuButton : MonoBehaviour {
	
	public UILabel label;
	public UISprite block;
	public UISprite soon;
	public UISprite oneStar;
	public UISprite twoStars;
	public UISprite threeStars;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void Locked( bool on ){
		block.gameObject.SetActiveRecursively(on);		
	}
	
	public void Pressent( bool on ){
		// Inverted: the soon marker shows when on is false.
		soon.gameObject.SetActiveRecursively(!on);
	}
	
	public void Stars( int num  ){
		oneStar.gameObject.active = false;
		twoStars.gameObject.active = false;
		threeStars.gameObject.active = false;
		// Values other than 1 to 3, including 0, leave every star hidden.
		switch( num )
		{
		case 1:
			oneStar.gameObject.active = true;
			break;
		case 2:
			twoStars.gameObject.active = true;
			break;
		case 3:
			threeStars.gameObject.active = true;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
