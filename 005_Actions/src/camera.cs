/*
 * Pans the camera along x between the fire object and an end point, but only while the fire object
 * is not flying. It follows a Shot-tagged object if one exists, otherwise applies drag input
 * gathered by UpdateAfterFire, and otherwise, after an idle delay, eases back to the fire
 * position.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
	public Vector3 endPoint = new Vector3 (21f, 0f, 0f); 
	public Vector3 firePosition; 
	public bool drug;
	Transform guiClone;
	float time;
	float deltaX;
	private Vector3 lastMousePosition;
	fire fire_;	
		
	void Start () 
	{
		drug = false;
		deltaX = 0f;
		// Start replaces the inspector's endPoint with x 50 and places the camera there;
		// firePosition is replaced by the fire object's position in the first Update.
		endPoint = new Vector3 (50f, 0f, 0f);		
		firePosition = new Vector3 (-31f, 0f, 0f);
		transform.position = new Vector3 (endPoint.x, transform.position.y, transform.position.z);
		time = Time.time;
		lastMousePosition = Input.mousePosition;
		GameObject go = GameObject.Find ("fire");
	}
	
	Vector3 middle (float x)
	{
		float distance = this.endPoint.x - this.firePosition.x;
		float new_x = distance;
		return new Vector3 (new_x / distance + firePosition.x, transform.position.y);
	}

	void Update () 
	{
		if(fire_ == null) {
			fire_ = GameObject.Find("fire").GetComponent<fire>();
			firePosition = fire_.transform.position; 
		}
		
		if(fire_ != null && !fire_.isOnFly)
		{				
			GameObject shot = GameObject.FindWithTag ("Shot");
		
			if (null != shot) 
			{
				// Moves 5% of the gap per frame toward the shot's x, clamped to the range, so a
				// camera at 50 with a shot at 0 moves 2.5. Setting the timer ahead means the
				// return waits 4.4 seconds after the shot is gone.
				float cam_x = Mathf.Max (shot.transform.position.x, firePosition.x);
				cam_x = Mathf.Min (cam_x, endPoint.x);
				float lambda = (gameObject.transform.position.x - cam_x);
				float new_x = gameObject.transform.position.x - 0.05f * lambda;
				transform.position = new Vector3 (new_x, transform.position.y, transform.position.z);
				time = Time.time + 2.2f;
			}				
			else if (drug) 
			{
				// Applies the accumulated drag once, clamped to the range, then clears it.
				float x = gameObject.transform.position.x + deltaX;
				x = Mathf.Max (x, firePosition.x);
				x = Mathf.Min (x, endPoint.x);				
				transform.position = new Vector3 (x, transform.position.y, transform.position.z);
				deltaX = 0f;			
			} 
			else if (Time.time - time > 2.2f)
			{
				if (gameObject.transform.position.x != firePosition.x) 
				{
					// Moves 2% of the remaining gap per frame, so a camera 81 units away moves
					// 1.62 and the approach slows as it nears.
					float lambda = (gameObject.transform.position.x - firePosition.x);
					float new_x = gameObject.transform.position.x - 0.02f * lambda;
					transform.position = new Vector3 (new_x, transform.position.y, transform.position.z);
				}						
			}
		}	
	}
	
	public void UpdateAfterFire () 
	{
		// Touch drags add 0.2 of each move's x delta, and the Began, Ended and Canceled phases set
		// and clear the drag flag.
		foreach (Touch touch in Input.touches) 
		{
 			switch (touch.phase)
			{
				case TouchPhase.Began:
					drug = true;
					break;
				
				case TouchPhase.Moved:
					deltaX += touch.deltaPosition.x * 0.2f;
					break;
				
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					drug = false;
					break;
				
				default:
					break;
			}
 		}
		
		if (Input.GetMouseButtonDown (0)) 
		{
			lastMousePosition = Input.mousePosition;
			drug = true;
		}
		
		if (Input.GetMouseButton (0)) 
		{
			 // Mouse drag uses the negated, 0.2-scaled x motion since the last frame, replacing
			 // deltaX rather than adding to it.
			 deltaX = (Input.mousePosition.x - lastMousePosition.x) * -0.2f;
			 lastMousePosition = Input.mousePosition;
		}
		
		if (Input.GetMouseButtonUp (0)) 
		{
			drug = false;
		}
	}
}
