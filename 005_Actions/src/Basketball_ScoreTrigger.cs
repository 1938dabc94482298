using UnityEngine;

public class Basketball_ScoreTrigger : MonoBehaviour {
	
	private int ScoreToAdd;
	private int ScoreMultiplier;

	public Object BasketEffect;
	
	public AudioClip BasketSoundEffect;


    void Start() {
        ResetCount();
    }

    /// <summary>
    /// Only objects tagged "Player" score, and the tag is cleared below so the same ball cannot
    /// score twice.
    /// </summary>
    void OnTriggerEnter(Collider OtherCollider) {
        if (OtherCollider.CompareTag("Player")) {
            //Set ScoreToAdd
            ScoreToAdd = Basketball_GameManager.BallScore;

            //if HitCount is more than 0, raise ScoreMultiplier and apply it
            if (Basketball_GameManager.HitCount > 0) {
                ScoreMultiplier += 1;
                ScoreToAdd = ScoreToAdd * ScoreMultiplier;
            }

            //Update Global Score
            Basketball_GameManager.Score += ScoreToAdd;

            //Update Global TotalHits
            Basketball_GameManager.TotalHits += 1;

            //Tell Ball we entered basket
            OtherCollider.SendMessage("EnteredBasket", SendMessageOptions.DontRequireReceiver);

            //Clear tag so that we don't get duplicate scoring
            OtherCollider.gameObject.tag = string.Empty;
            PlayBasketEffects();
        }
    }

    void ResetCount() {
        Basketball_GameManager.HitCount = 0;
        ScoreMultiplier = 1;
    }

    void PlayBasketEffects() {
        // Effect
        if (BasketEffect)
            Instantiate(BasketEffect, transform.position, transform.rotation);
        // Sound
        if (BasketSoundEffect)
            gameObject.audio.PlayOneShot(BasketSoundEffect);
    }
}
