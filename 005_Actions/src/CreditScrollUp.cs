/*
 * Scrolls a credits view upward at speed units per second and, once it runs past its
 * UIDraggableCamera's Y bounds, moves it back inside them. Back returns to the previous scene.
 */
using UnityEngine;

public class CreditScrollUp : MonoBehaviour {
	public float speed;
	private Vector3 temp;
	private UIDraggableCamera draggable;
	
	// Use this for initialization
	void Start () {
		draggable = gameObject.GetComponent<UIDraggableCamera>();
		draggable.Press(true);
		draggable.constrainToBounds = false;
	}
	
	// Update is called once per frame
	void Update () {
		temp = transform.localPosition;
		temp.y += Time.deltaTime * speed;
		transform.localPosition = temp;

		if(draggable.IsOutOfBounds(ConstraintAxis.Y, false))
		{
			var originalXPos = temp.x;
			// The view is pushed 4000 units further and clamped by ConstrainToBounds. The flag is
			// turned on only for that call, and the saved x is put back afterwards.
			temp.y += 4000;
			transform.localPosition = temp;
			draggable.constrainToBounds = true;
             
			draggable.ConstrainToBounds(true);
			draggable.constrainToBounds = false;
			// for some unknown reason x pos was changing..
			temp = transform.localPosition;
			temp.x = originalXPos;
			transform.localPosition = temp;
		}
		else if(draggable.IsOutOfBounds(ConstraintAxis.Y, true))
		{
			draggable.constrainToBounds = true;
		}
		else
		{
			draggable.constrainToBounds = false;
		}
	}

    void Back()
    {
        var prevScene = GUI_Manager.PreviousScene;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.BB10Player)
        {
            GUI_Manager.SceneToBeLoaded = prevScene;
            prevScene = "EmptyScene";
        }
        ProgressLoadingLevel.loadLevel(prevScene,false);
    }
}
