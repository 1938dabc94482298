using UnityEngine;

// Resposible to manage the pickup actions
// Animations are done by Animation component
public class PickupController : MonoBehaviour
{

    // Transform component of the Pickup
    private Transform t;

    // Player's Taransform component
    private Transform playerT;

    // A variable to show the point of the Pickup
    public int pickupPoint = 20;

    // A prefab variable to show Pickup Particle
    public GameObject pickupParticleGO;

    // A variable to play the Pickup Sound
    private AudioSource pickupAudioSource;

    void Start()
    {
        t = transform;
        // Lookups use the scene object names "Player" and "PickupSound"; a missing object throws
        // here.
        playerT = GameObject.Find("Player").GetComponent<Transform>();
        pickupAudioSource = GameObject.Find("PickupSound").GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider col)
    {

        // If player collected the pickup then display particle
        if (col.name == "Player")
        {

            // The points go to currentScore, not the platform-based reported score.
            FallDown_ScoreManager.instance.AddScore(pickupPoint);
            pickupAudioSource.Play();
            Instantiate(pickupParticleGO, t.position, Quaternion.identity);
            Destroy(gameObject);
        }

    }

    private void OnBecameInvisible()
    {
        
        //if pickup is left above the player, then destroy it because player can't take it
        if (t.position.y > playerT.position.y)
        {
            Destroy(gameObject);
        }
    }

}
