/*
 * Hides its object whenever it is enabled in the map selection scene. In map scene N it hides the
 * object only when its parent is the button named MapNButton, so the ticket for the map already
 * loaded is not shown.
 */
using UnityEngine;

public class HideTicket : MonoBehaviour {

    void OnEnable()
    {
        if (Application.loadedLevelName == SceneDatabase.MapSelectionScene)
        {
            Disable();
        }
        else if (Application.loadedLevelName == SceneDatabase.Map1Scene)
        {
            // Assumes a parent exists. With none, transform.parent is null and this line throws.
            if (gameObject.transform.parent.gameObject.name == "Map1Button")
            {
                Disable();
            }
        }
        else if (Application.loadedLevelName == SceneDatabase.Map2Scene)
        {
            if (gameObject.transform.parent.gameObject.name == "Map2Button")
            {
                Disable();
            }
        }
        else if (Application.loadedLevelName == SceneDatabase.Map3Scene)
        {
            if (gameObject.transform.parent.gameObject.name == "Map3Button")
            {
                Disable();
            }
        }
    }

    void Disable()
    {
        gameObject.SetActiveRecursively(false);
    }
}
