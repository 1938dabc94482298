using UnityEngine;

// It is resposible for the manage the score
public class FallDown_ScoreManager : MonoBehaviour
{
    // A static variable for abstraction
    public static FallDown_ScoreManager instance;
    public string __________ = "    EFFECT OBJECTS";
    //DONT REMOVE - IT WONT WORK
    public Object FloorEffect;
    public Object BonusEffect;
    public string ___________ = "    SCORE ELEMENTS";
    // current score,Score Label
    public float currentScore = 0;

    // additional score calculation variables
    public int bonus = 0;
    public float scoreMultiplier = 2;
    /// <summary>
    /// At the bonus every tenth platform, the bonus is the platform count times 10, so platform 30
    /// gives 300.
    /// </summary>
    private int bonusMultiplier = 10;


    void Awake()
    {
        // Internal reference
        instance = this;
    }

    void Start() {
        CurrentMiniGame.BonusText = "+ 000";
        CurrentMiniGame.PlayerPoints = 0;
    }

    // Calculates current score
    public void CalculateScore()
    {
        if (PlayerController.canPlayerMove == true)
        {
            // The cast to int truncates toward zero, so only a descent of at least one unit per
            // second counts as accelerating, and that doubles the score rate.
            if ((int)FallDown_CameraController.instance.speedOnInput.y < 0)
            {
                // For example, at 60 fps with multiplier 2 and rate 3, normal play adds 0.1 per
                // frame and acceleration adds 0.2.
                AddScore(Time.deltaTime * scoreMultiplier * FallDown_CameraController.instance.camDecreaseRate * 2);
            }
            else
            {
                AddScore(Time.deltaTime * scoreMultiplier * FallDown_CameraController.instance.camDecreaseRate);
            }

            // Display score on label
            RefreshScoreLabel();
        }
    }

    // Called when player collects pickup or stepped on a platform
    public void AddScore(float amount)
    {
        currentScore += amount;
    }

    // Display score on label
    public void RefreshScoreLabel()
    {

		// The floored value is computed but never displayed or stored.
		int newScore = Mathf.FloorToInt (currentScore);
    }

    // Called when platform is collected by player
    public void RefreshPlatformLabel()
    {
        CurrentMiniGame.PlayerPoints = PlatformManager.instance.triggeredPlatformCount;
        // The reported score is 10 per triggered platform and is independent of currentScore.
        CurrentMiniGame.Score = PlatformManager.instance.triggeredPlatformCount * 10;

		ShowEffect(FloorEffect);
    }

    // Called every 10 platforms the player stepped on
    public int CalculateBonusScore()
    {
        bonus = PlatformManager.instance.triggeredPlatformCount * bonusMultiplier;
        CurrentMiniGame.BonusText = "+" + bonus.ToString();

		ShowEffect(BonusEffect);

        return bonus;

    }

	private void ShowEffect(Object EffectPrefab) {
		// A missing effect prefab is skipped instead of throwing.
		if(EffectPrefab) {
			Instantiate(EffectPrefab, transform.position, Quaternion.identity);	
		}
	}

}
