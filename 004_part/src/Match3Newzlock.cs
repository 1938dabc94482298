/*
 * On each physics step, pins its rigidbody to z 0 and zeroes the z component of its rotation
 * quaternion.
 */
using UnityEngine;

[System.Serializable]
public class Match3Newzlock : MonoBehaviour
{
    public Match3Newzlock()
    {
    }

    public virtual void FixedUpdate()
    {
        rigidbody.position = new Vector3(rigidbody.position.x, rigidbody.position.y, 0);
        var quaternion = rigidbody.rotation;
        quaternion.z = 0;
        rigidbody.rotation = quaternion;
    }
}
