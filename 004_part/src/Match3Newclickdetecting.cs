/*
 * Camera-side click handler for the match game. On Fire1 it casts a ray up to 30 units. If the ray
 * hits a rigidbody, it saves that ball's position and colour, runs the ball's match check at once
 * and plays a crack. scoresCalculation, which balls start here, pays out by chain size and then
 * resets the shared counter.
 */
using UnityEngine;

[System.Serializable]
public class Match3Newclickdetecting : MonoBehaviour
{
    /// <summary>
    /// Count of balls removed in the current chain. Match3Newchack raises it; scoresCalculation
    /// reads it and zeroes it.
    /// </summary>
    public static int destroyed;

    public Material score10;
    public Material score30;
    public Material score50;
    public Material score100;
    public Material score150;
    public Material score200;
    public Material score250;
    public Material score3000;
    public GameObject scoreParticle;
    public GUIText scoreText;
    public AudioClip crackSound;
    public AudioClip minusScoreSound;
    public AudioClip plusScoreSound;
    /// <summary>
    /// position and color are reused by scoresCalculation to place and tint score popups, so a
    /// newer click changes where a pending payout appears.
    /// </summary>
    private Color color;
    Vector3 position;

    public virtual void Start()
    {
        CurrentMiniGame.Score = 0;
    }

    public virtual void Update()
    {
        if (Time.timeScale == 0) return;
        if (!Input.GetButtonDown("Fire1")) return;

        var ray = (GetComponent<Camera>()).ScreenPointToRay(Input.mousePosition);
        var hit = new RaycastHit();
        if (!Physics.Raycast(ray, out hit, 30)) return;
        if (!hit.rigidbody) return;

        position = hit.collider.transform.position;
        color = hit.collider.renderer.material.color;

        // Runs synchronously, so any ball it removes has already raised destroyed before the
        // penalty test below.
        hit.collider.gameObject.GetComponent<Match3Newchack>().Start();
        audio.volume = 0.7f;
        audio.PlayOneShot(crackSound);

        // A click that removed nothing costs 10 points, and only while the score is at least 10,
        // so this penalty cannot push the score below zero.
        if (destroyed > 0 || CurrentMiniGame.Score < 10) return;
        audio.PlayOneShot(minusScoreSound);
        var getParticle = Instantiate(scoreParticle, position - new Vector3(0, 0, 0.3f), Quaternion.identity) as GameObject;
        getParticle.renderer.material = score10;
        getParticle.renderer.material.color = color;
        CurrentMiniGame.Score -= 10;
    }

    public virtual System.Collections.IEnumerator scoresCalculation()
    {
        audio.PlayOneShot(plusScoreSound);
        // Payout uses the value of destroyed 0.2 s after the sound, not the value when the
        // coroutine started.
        yield return new WaitForSeconds(0.2f);

        // Payouts: 3 balls give 30, 4 give 50, 5 give 100, 6 give 150, 7 give 200, 8 give 250 and
        // more than 8 give 300. One or two balls give nothing, and each payout spawns a popup
        // tinted with the clicked ball's colour.
        if (destroyed == 3)
        {
            var getParticle = Instantiate(scoreParticle, position - new Vector3(0, 0, 0.3f), Quaternion.identity) as GameObject;
            getParticle.renderer.material = score30;
            getParticle.renderer.material.color = color;
            CurrentMiniGame.Score += 30;
        }
        if (destroyed == 4)
        {
            var getParticle = Instantiate(scoreParticle, position - new Vector3(0, 0, 0.3f), Quaternion.identity) as GameObject;
            getParticle.renderer.material = score50;
            getParticle.renderer.material.color = color;
            CurrentMiniGame.Score += 50;
        }
        if (destroyed == 5)
        {
            var getParticle = Instantiate(scoreParticle, position - new Vector3(0, 0, 0.3f), Quaternion.identity) as GameObject;
            getParticle.renderer.material = score100;
            getParticle.renderer.material.color = color;
            CurrentMiniGame.Score += 100;
        }
        if (destroyed == 6)
        {
            var getParticle = Instantiate(scoreParticle, position - new Vector3(0, 0, 0.3f), Quaternion.identity) as GameObject;
            getParticle.renderer.material = score150;
            getParticle.renderer.material.color = color;
            CurrentMiniGame.Score += 150;
        }
        if (destroyed == 7)
        {
            var getParticle = Instantiate(scoreParticle, position - new Vector3(0, 0, 0.3f), Quaternion.identity) as GameObject;
            getParticle.renderer.material = score200;
            getParticle.renderer.material.color = color;
            CurrentMiniGame.Score += 200;
        }
        if (destroyed == 8)
        {
            var getParticle = Instantiate(scoreParticle, position - new Vector3(0, 0, 0.3f), Quaternion.identity) as GameObject;
            getParticle.renderer.material = score250;
            getParticle.renderer.material.color = color;
            CurrentMiniGame.Score += 250;
        }
        if (destroyed > 8)
        {
            var getParticle = Instantiate(scoreParticle, position - new Vector3(0, 0, 0.3f), Quaternion.identity) as GameObject;
            getParticle.renderer.material = score3000;
            getParticle.renderer.material.color = color;
            CurrentMiniGame.Score += 300;
        }

        // Zeroing here ends the chain; another scoring coroutine from the same chain finishing
        // later sees 0 and adds nothing.
        destroyed = 0;
    }
}
