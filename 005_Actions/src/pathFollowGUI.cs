using UnityEngine;

public class pathFollowGUI : MonoBehaviour {

	private playerFollowPath player;

	// Use this for initialization
	void Start () {
	    // Stays null unless playerFollowPath sits on this same GameObject.
	    player = GetComponent<playerFollowPath>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void showFinalScore(Vector2 score)
	{
	}

    public void showCurrentScore(Vector2 score)
    {
    }
}
