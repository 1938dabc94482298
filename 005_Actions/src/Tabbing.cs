/*
 * Cycles focus through a list of UIInput fields with Tab, starting at the first on each enable,
 * and on release of Return or keypad Enter sends functionName to onEnterTarget with this
 * GameObject as argument.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tabbing : MonoBehaviour
{
    public List<UIInput> list;
    public GameObject onEnterTarget;
    public string functionName;

    private int i;

    private void StartTabbing()
    {
        i = 0;
        list[i].selected = true;
    }

    private void OnEnable()
    {
        StartTabbing();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            list[i].selected = false;
            i++;
            // With three inputs, Tab at index 2 wraps to 0.
            if (i >= list.Count)
            {
                i = 0;
            }
            list[i].selected = true;
        }
        if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.KeypadEnter))
        {
            onEnterTarget.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }
}
