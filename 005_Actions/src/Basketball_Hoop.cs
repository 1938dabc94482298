using UnityEngine;

public class Basketball_Hoop : MonoBehaviour {

    public enum AnimationTypes { Flat, SineCurve }
    public AnimationTypes AnimationType;

    // Animation Speed
    public float AnimationSpeed;

    // Sounds
    public string ____________;
    public AudioClip BallHitSound;

    // Animation Path
    public Transform TopLeftEnd;
    public Transform BottomRightEnd;

    // Private Vars For Animation Path
    private float maxX;
    private float minX;
    private float maxY;
    private float minY;

    // Private Vars
    private Transform thisTransform;

    // These Tell The Animation To Change Diretions
    private float directionX;
    private float directionY;
	
	/// <summary>
	/// TopLeftEnd must sit above and to the left of BottomRightEnd, or the bounds invert and the
	/// hoop reverses every frame.
	/// </summary>
	void Start () {
        maxX = TopLeftEnd.position.x;
        minX = BottomRightEnd.position.x;
        maxY = TopLeftEnd.position.y;
        minY = BottomRightEnd.position.y;
        thisTransform = this.transform;

        directionX = 1;
        directionY = 1;

        // Flat mode zeroes vertical motion so the hoop moves only sideways.
        if (AnimationType == AnimationTypes.Flat)
            directionY = 0;
	}
	
    // Translating To Match Animation Path
    void Update() {
        // If game has been won/we've reached a game over state
        if (Basketball_GameManager.GameState == Basketball_GameManager.Basketball_GameStates.GameOver)
            return;

        // Move X
        if (thisTransform.position.x > maxX || thisTransform.position.x < minX)
            directionX *= -1;

        // Move Y
        if (AnimationType == AnimationTypes.SineCurve) {
            if (thisTransform.position.y > maxY || thisTransform.position.y < minY)
                directionY *= -1;
        }

        // Translate
        thisTransform.Translate(new Vector3(directionX, directionY, 0) * Time.deltaTime * AnimationSpeed);

    }

    void OnCollisionEnter() {
        audio.PlayOneShot(BallHitSound);
    }
}
