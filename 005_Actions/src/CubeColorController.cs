using UnityEngine;

// The script that is responsible for changes cube's transparency when player passed it
public class CubeColorController : MonoBehaviour
{

    //Component variable for better performance
    private Renderer r;

    void Awake()
    {
        // This uses the older renderer shortcut property, cached once.
        r = renderer;
    }

    // Statements to change color of cube
    void OnTriggerEnter(Collider col)
    {
        if (col.name == "Player")
        {
            Color c = r.material.color;
            // Alpha 1 while the player is inside the cube, and 0.39 after the player leaves.
            r.material.color = new Color(c.r, c.g, c.b, 1.0f);
        }
    }
    // Statements to change color of cube
    void OnTriggerExit(Collider col)
    {
        if (col.name == "Player")
        {
            Color c = r.material.color;
            r.material.color = new Color(c.r, c.g, c.b, 0.39f);
        }
    }
}
