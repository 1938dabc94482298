/*
 * Empty component with no behaviour beyond its constructor.
 */
using UnityEngine;

[System.Serializable]
public class Match3Newgui : MonoBehaviour
{
    public Match3Newgui()
    {
    }
}
