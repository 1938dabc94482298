using UnityEngine;

/// <summary>
/// The RuinRun runner: runs forward on its own, turns a quarter left or right, jumps over and
/// slides under obstacles. SwipeDetector calls it from the swipes.
/// </summary>
public class csTempleRun : MonoBehaviour {
	public float runSpeed = 8f;
	public float jumpSpeed = 8f;
	public float gravity = 20f;
	public float slideTime = 0.8f;
	
	public bool isJumping;
	public bool isSliding;
	
	float groundY;
	float verticalSpeed;
	float slideTimer;
	
	void Start () {
		groundY = transform.position.y;
	}
	
	void Update () {
		Vector3 pos = transform.position + transform.forward * runSpeed * Time.deltaTime;
		if (isJumping) {
			verticalSpeed -= gravity * Time.deltaTime;
			pos.y += verticalSpeed * Time.deltaTime;
			// Landing back on the ground height the run started from ends the jump.
			if (pos.y <= groundY) {
				pos.y = groundY;
				isJumping = false;
			}
		}
		transform.position = pos;
		
		if (isSliding) {
			slideTimer -= Time.deltaTime;
			if (slideTimer <= 0)
				isSliding = false;
		}
	}
	
	public void TurnLeft () {
		transform.Rotate(0, -90, 0);
	}
	
	public void TurnRight () {
		transform.Rotate(0, 90, 0);
	}
	
	/// <summary>
	/// No jump while in the air or sliding.
	/// </summary>
	public void Jump () {
		if (isJumping || isSliding)
			return;
		isJumping = true;
		verticalSpeed = jumpSpeed;
	}
	
	/// <summary>
	/// No slide while in the air; sliding again restarts the slide time.
	/// </summary>
	public void Slide () {
		if (isJumping)
			return;
		isSliding = true;
		slideTimer = slideTime;
	}
}
