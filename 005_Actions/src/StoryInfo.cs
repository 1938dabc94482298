/*
 * Per-strip settings read by StoryManager (timing, audio, zoom), plus the strip's speech bubbles,
 * which the bubble actions reveal one at a time through bubbleIndex.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryInfo : MonoBehaviour {
    public string name;
    public float waitTime = 2f;
    public float reachTime = 1f;
    public bool autoScroll;
    public bool changeScene;
    public AudioClip audioClip;
    public GameObject[] bubbles;
    public int bubbleIndex = 0;
    public float waitBetweenBubbles = 2f;
    
    public float requireZoom = 1f;
    public float zoomTime = 1f;
    public bool disappearBubble = false;
    
    List<Vector3> origBubbleScale;
    
    // Use this for initialization
    void Start () 
    {
        // autoScroll is forced on at start, overriding any value set in the Inspector.
        autoScroll = true;
        if(name == "")
        {
            name = this.gameObject.name;
        }
        // Records each bubble's starting local scale, in the same order as bubbles.
        origBubbleScale = new List<Vector3>();
        foreach(GameObject go in bubbles)
        {
            origBubbleScale.Add(go.transform.localScale);
        }
    }
    
    public void HideAllBubbles()
    {
        foreach(GameObject go in bubbles)
        {
            // SetActiveRecursively also toggles every child of each bubble.
            go.SetActiveRecursively(false);
        }
    }
    public void ShowAllBubbles()
    {
        foreach(GameObject go in bubbles)
        {
            go.SetActiveRecursively(true);
        }
    }
    
    public void showBubble()
    {
        // The range check means calls made past the last bubble do nothing.
        if(bubbleIndex > -1 && bubbleIndex < bubbles.Length)
        {
            bubbles[bubbleIndex].SetActiveRecursively(true);
        }
    }
}
