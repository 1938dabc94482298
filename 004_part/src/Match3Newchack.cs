/*
 * Runs the match check for one ball, either when the click detector calls Start directly or when
 * the component is enabled. It flattens z to 0, then checks each ball under "Container". A ball
 * that is close and has the same tag gets its own component enabled, so the check repeats from
 * there, and a particle burst tinted with this ball's colour is spawned. On its first match, this
 * ball adds to the shared destroyed count and asks the camera's detector to score. Then it
 * destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Match3Newchack : MonoBehaviour
{
    public GameObject particle;

    bool count;

    public Match3Newchack()
    {
        count = true;
    }

    public virtual void Start()
    {
        var container = GameObject.Find("Container");
        rigidbody.position = new Vector3(rigidbody.position.x, rigidbody.position.y, 0);
        var pos = transform.position;
        foreach (Transform child in container.transform)
        {
            var trans = child.transform;
            var childPos = trans.position;
            childPos.z = 0;
            trans.position = childPos;
            pos.z = 0;
            var dist = (trans.position - pos).sqrMagnitude;
            // Squared distance: this skips the ball itself (0.01 units away or less) and anything
            // 0.1 or more, which is about 0.32 units or farther.
            if (dist <= 0.0001f || dist >= 0.1f) continue;

            if (gameObject.tag != child.gameObject.tag) continue;

            // Enabling a neighbour lets its Start repeat this check, so the match spreads through
            // touching balls that share a tag.
            child.gameObject.GetComponent<Match3Newchack>().enabled = true;

            var modifiedColors = particle.GetComponent<ParticleAnimator>().colorAnimation;
            modifiedColors[0] = renderer.material.color;
            modifiedColors[1] = renderer.material.color;
            modifiedColors[2] = renderer.material.color;
            modifiedColors[3] = renderer.material.color;
            modifiedColors[4] = renderer.material.color;
            particle.GetComponent<ParticleAnimator>().colorAnimation = modifiedColors;
            var getParticle = (GameObject)Instantiate(particle, transform.position, transform.rotation);

            // count makes each ball add to destroyed only once, even when it has several matching
            // neighbours.
            if (count)
            {
                Match3Newclickdetecting.destroyed++;
                // Runs on the click detector, since this ball is destroyed before the points count.
                if (Time.timeScale != 0)
                Camera.main.GetComponent<Match3Newclickdetecting>().StartCoroutine("scoresCalculation");
                count = false;
            }
            
            Destroy(gameObject);
        }
    }
}
