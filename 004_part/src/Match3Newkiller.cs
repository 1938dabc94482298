/*
 * Destroys whatever enters its trigger and counts lives in the lives GUIText, which Start and each
 * entry parse with int.Parse. While lives remain, an entry plays a sound and lowers the text by
 * one. An entry at zero ends the game: it stops clicking, spawning and z-locking, raises the ball
 * sound, and records a win if the score reaches OneStarScore.
 */
using UnityEngine;

[System.Serializable]
public class Match3Newkiller : MonoBehaviour
{
    public GUIText lives;
    public GameObject container;
    public GameObject lostLifePrefab;
    public AudioClip gameLostSound;
    public AudioClip liveSound;

    /// <summary>
    /// Static, so it keeps its value across scene loads; Start sets it back to true so a reloaded
    /// game counts lives again after a loss.
    /// </summary>
    public static bool enable = true;

    public virtual void Start()
    {
        enable = true;
        CurrentMiniGame.Lives = int.Parse(lives.text);
    }

    public virtual void OnTriggerEnter(Collider collider)
    {
        if (!enable) return;

        Destroy(collider.transform.gameObject);
        Debug.Log("Lives : " + lives.text);

        int livesLeft = int.Parse(lives.text);
        // The game ends one entry after lives reach 0: with text "3", three entries bring it to 0
        // and the fourth ends the game.
        if (livesLeft > 0)
        {
            Camera.mainCamera.audio.PlayOneShot(liveSound);
            lives.text = string.Empty + (int.Parse(lives.text)-1);
            CurrentMiniGame.Lives = int.Parse(lives.text);
        }
        else
        {
            enable = false;
            CurrentMiniGame.Lives = 0;
            Camera.mainCamera.audio.PlayOneShot(gameLostSound);
            GameObject.Find("Time").audio.Stop();
            
            Camera.main.GetComponent<Match3Newclickdetecting>().enabled = false;
            container.GetComponent<Match3Newinstantiate>().enabled = false;

            foreach (Transform child in container.transform)
            {
                child.gameObject.GetComponent<Match3Newzlock>().enabled = false;
            }
            Match3Newballsound.volumeUp = true;

            var won = false;
            if (CurrentMiniGame.Score >= MiniGameScoreHandler.OneStarScore)
            {
                won = true;
            }
            CurrentMiniGame.Won = won;
            CurrentMiniGame.Finished = true;
        }
    }
}
