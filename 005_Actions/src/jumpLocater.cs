using UnityEngine;

/// <summary>
/// Jump sensor placed at the map player's feet. Space or the "Jump" stick button starts a jump
/// that lasts jumpTime; the push goes into the player's jumpForce, forward by the step size the
/// player last wrote, so a running jump carries further than a standing one.
/// </summary>
public class jumpLocater : MonoBehaviour
{
	public bool Jumping;
	public float stepSize;
	public float jumpHeight = 0.3f;
	public float jumpTime = 0.6f;
	public playerControlScript player;

	float jumpTimer;

	void Update()
	{
		if (Jumping)
		{
			jumpTimer -= Time.deltaTime;
			if (jumpTimer <= 0)
				Jumping = false;
			return;
		}

		if (Input.GetKeyDown(KeyCode.Space) || JoyStick.getForceInput("Jump").z != 0)
		{
			if (player == null)
				player = FindObjectOfType(typeof(playerControlScript)) as playerControlScript;
			if (player == null)
				return;

			Jumping = true;
			jumpTimer = jumpTime;
			player.jumpForce = Vector3.up * jumpHeight + player.transform.forward * stepSize * 0.02f;
		}
	}

	/// <summary>
	/// Height of the feet above the ground below; 0 when no ground is found under them.
	/// </summary>
	public float playerInSpace()
	{
		RaycastHit hit;
		if (Physics.Raycast(transform.position, Vector3.down, out hit, 100f))
			return hit.distance;
		return 0;
	}
}
