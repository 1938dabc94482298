/*
 * Counts down 180 seconds into CurrentMiniGame.TimeLeft. At zero it stops clicking and spawning,
 * resets time scale, stops this audio, plays the lost sound and records a win if the score reaches
 * OneStarScore. It then starts Destroying, which removes the balls one at a time with tinted
 * bursts and then disables this component.
 */
using UnityEngine;

[System.Serializable]
public class Match3NewwinLost : MonoBehaviour
{
    public GUIText scores;
    public GUIText winText;
    public GameObject container;
    public GameObject particle;
    public AudioClip gameLost;

    private float reactionTime;
    private int score;
    /// <summary>
    /// timeUp latches the end so the wrap-up runs only once, even while Update keeps running until
    /// Destroying disables the component.
    /// </summary>
    private bool timeUp;

    public Match3NewwinLost()
    {
    }

    public virtual void Update()
    {
        if (timeUp) return;

        // Scaled deltaTime, so the countdown stops while the game is paused at time scale 0.
        reactionTime += Time.deltaTime;
        var time = Mathf.Floor(reactionTime);
        CurrentMiniGame.TimeLeft = 180 - reactionTime;
        if (CurrentMiniGame.TimeLeft > 0) return;

        timeUp = true;
        Camera.main.GetComponent<Match3Newclickdetecting>().enabled = false;
        container.GetComponent<Match3Newinstantiate>().enabled = false;

        Time.timeScale = 1;

        var won = false;
        if (CurrentMiniGame.Score >= MiniGameScoreHandler.OneStarScore)
        {
            won = true;
        }

        audio.Stop();
        audio.PlayOneShot(gameLost);

        CurrentMiniGame.Won = won;
        CurrentMiniGame.Finished = true;

        StartCoroutine(Destroying());
    }

    public virtual System.Collections.IEnumerator Destroying()
    {
        // The children are copied once at the start, so balls added afterwards are not removed.
        var children = new Transform[container.transform.childCount];
        for (var i = 0; i < children.Length; i++) children[i] = container.transform.GetChild(i);
        foreach (Transform child in children)
        {
            Destroy(child.gameObject);
            // The prefab's colours are set from the current ball before each copy, so each burst
            // matches the ball it replaces.
            var modifiedColors = this.particle.GetComponent<ParticleAnimator>().colorAnimation;
            modifiedColors[0] = child.renderer.material.color;
            modifiedColors[1] = child.renderer.material.color;
            modifiedColors[2] = child.renderer.material.color;
            modifiedColors[3] = child.renderer.material.color;
            modifiedColors[4] = child.renderer.material.color;
            this.particle.GetComponent<ParticleAnimator>().colorAnimation = modifiedColors;
            GameObject particle = Instantiate(this.particle, child.transform.position, child.transform.rotation) as GameObject;
            yield return new WaitForSeconds(1.5f);
        }
        enabled = false;
    }
}
