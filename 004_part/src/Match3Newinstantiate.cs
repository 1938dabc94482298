/*
 * Every instantiateSpeed seconds, spawns a random ball prefab at a random x between Left and
 * Right, at this object's y and z 0, parented here.
 */
using UnityEngine;

[System.Serializable]
public class Match3Newinstantiate : MonoBehaviour
{
    public  Transform[] ballsArray;
    public float instantiateSpeed;
    public Transform Left;
    public Transform Right;

    float time;

    public Match3Newinstantiate()
    {
        instantiateSpeed = 0.3f;
    }
    
    public virtual void Update()
    {
        time += Time.deltaTime;

        if (time < instantiateSpeed) return;

        // For example, 3 prefabs give Range(-0.4, 2.4), which rounds to index 0, 1 or 2.
        var index = Mathf.Round(UnityEngine.Random.Range(-0.4f, ballsArray.Length - 0.6f));
        var ball = Instantiate(ballsArray[(int)index], new Vector3(UnityEngine.Random.Range(Left.position.x, Right.position.x), transform.position.y, 0), transform.rotation) as Transform;
        ball.parent = transform;
        time = 0;
    }
}
