using UnityEngine;

/// <summary>
/// Swings the basketball backboard side to side around its start position, range units each way;
/// speed is set per level by Basketball_LevelManager. It stops once the game is over.
/// </summary>
public class BackBoardAnim : MonoBehaviour {

    public float speed = 1f;
    public float range = 2f;

    private Vector3 startPosition;
    private float phase;

    void Start() {
        startPosition = transform.position;
    }

    void Update() {
        if (Basketball_GameManager.GameState == Basketball_GameManager.Basketball_GameStates.GameOver)
            return;

        phase += Time.deltaTime * speed;
        transform.position = startPosition + Vector3.right * (Mathf.Sin(phase) * range);
    }
}
