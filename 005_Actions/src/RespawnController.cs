using UnityEngine;

// Responsible to Player respawn
public class RespawnController : MonoBehaviour
{

    void OnTriggerEnter(Collider col)
    {

        // If Player is stepped to the enemy then life controller will continue
        if (col.name == "Player")
        {
            // The flag is set before the coroutine starts, so the camera stops before the life is
            // taken.
            FallDown_GameManager.instance.isRespawn = true;
            StartCoroutine(LifeManager.instance.ReduceLife());
        }
    }
}
