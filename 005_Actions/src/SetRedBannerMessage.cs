/*
 * Takes the SetText key broadcast to this object and assigns it to the UILocalize2 component
 * cached in Awake, if one exists.
 */
using UnityEngine;

public class SetRedBannerMessage : MonoBehaviour
{
    private UILocalize2 localizationScript;

    void Awake()
    {
        localizationScript = gameObject.GetComponent<UILocalize2>();
    }

    private void SetText(string KeyString)
    {
        if (localizationScript)
        {
            localizationScript.key = KeyString;
        }
    }
}
