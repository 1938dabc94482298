/*
 * PlayMaker action that shows the current strip's bubble at bubbleIndex without advancing the
 * index. It raises finishEvent whether or not a bubble remained.
 */
using UnityEngine;

using System;
using UnityEngine;
using HutongGames.PlayMaker;
using Object = UnityEngine.Object;


using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Scripts")]
public class ShowBubble : FsmStateAction
{
    public FsmEvent finishEvent;
    public override void OnEnter()
    {
        StoryManager sm = (StoryManager)Object.FindObjectOfType(typeof(StoryManager));
        StoryInfo si = sm.comicPositions[sm.comicIndex].GetComponent<StoryInfo>();
        
        if(si.bubbleIndex < si.bubbles.Length)
        {
            si.showBubble();
        }
        
        Fsm.Event(finishEvent);
    }
}
