using UnityEngine;
using System.Collections;

// Resposible to Player death
/*
	We advice you to read 'ReduceLife()' comments because of some operations do not
	always execute the same time. 
*/
public class LifeManager : MonoBehaviour
{

    // A static variable for abstraction
    public static LifeManager instance;

    // Transform Component of the LifeManager
    private Transform t;

    // A variable to show how many life player has
    public int lifeCount;

    // Life Indicators to see how many life remained
    public Animation[] lifeIndicators;

    private AudioSource deathSound;

    void Awake()
    {
        instance = this;
        t = transform;
        deathSound = GameObject.Find("DeathSound").GetComponent<AudioSource>();
        FillLifeIndicatorsArray();
    }

    // Gets Life indicators from Player camera child objects
    private void FillLifeIndicatorsArray()
    {
        // The loop runs to lifeCount inclusive, so the array needs lifeCount + 1 slots, named
        // Life1 upward.
        for (int i = 0; i <= lifeCount; i++)
        {
            lifeIndicators[i] = t.Find("Life" + (i + 1)).GetComponent<Animation>();
        }
    }

    void Update()
    {
        // Lives shown is lifeCount + 1 because a life count of 0 still means the last life is in
        // play.
        CurrentMiniGame.Lives = lifeCount + 1;
    }

    // Reduces life when possible or game restarts
    public IEnumerator ReduceLife()
    {

        // Reduces life count
        lifeCount--;

        // If life has been consumed..
        if (lifeCount < 0)
        {

            // Play dialog
            deathSound.Play();

            // Player won't move anymore
			PlayerController.canPlayerMove = false;

            // Camera won't track the Player anymore
            FallDown_CameraController.instance.isCameraReady = false;

            // After 2 seconds later, Game will restart
            yield return new WaitForSeconds(2f);
            // GameOver runs two seconds later, after the death sound.
            FallDown_GameManager.instance.GameOver();


        }
        else
        {

            // Play dialog when Player loses a life
            lifeIndicators[lifeCount].Play();

            // Player won't move anymore
            PlayerController.canPlayerMove = false;



            // Camera won't track the Player anymore
            FallDown_CameraController.instance.isCameraReady = false;

            deathSound.Play();

            // Waits for lifeLabel animation to finish before respawning the Player. Respawn happens in RespawnCharacter() function in GameManager class
            yield return new WaitForSeconds(lifeIndicators[lifeCount].clip.length);
            FallDown_GameManager.instance.RespawnCharacter();
        }
    }
}
