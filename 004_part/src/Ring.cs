/*
 * Hides the object by setting its scale to zero, then turns it every late frame to face the main
 * camera.
 */
using UnityEngine;

[System.Serializable]
public class Ring : MonoBehaviour

{

#region Globals

#endregion

#region Functions

// Use this for initialization
void  Start ()

{

transform.localScale = Vector3.zero;
}	

void  LateUpdate ()

{

 transform.LookAt(Camera.main.transform);
}

#endregion
}
