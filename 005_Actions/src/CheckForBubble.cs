/*
 * PlayMaker action that, on entering its state, finds the current strip's StoryInfo through the
 * scene's StoryManager. If bubbles remain, it shows the next one, passes it and the bubble delay
 * to the FSM, and raises bubbleFound; otherwise it raises bubbleNotFound.
 */
using UnityEngine;

using System;
using UnityEngine;
using HutongGames.PlayMaker;
using Object = UnityEngine.Object;


using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Scripts")]
public class CheckForBubble : FsmStateAction
{
    public FsmEvent bubbleFound;
    public FsmEvent bubbleNotFound;
    public override void OnEnter()
    {
        StoryManager sm = (StoryManager)Object.FindObjectOfType(typeof(StoryManager));
        StoryInfo si = sm.comicPositions[sm.comicIndex].GetComponent<StoryInfo>();
        
        
        if(si.bubbleIndex < si.bubbles.Length)
        {
            FsmGameObject currentBubble = Fsm.GetFsmGameObject("currentBubble");
            FsmFloat waitTime = Fsm.GetFsmFloat("bubbleWaitTime");
            currentBubble.Value = si.bubbles[si.bubbleIndex];
            waitTime.Value = si.waitBetweenBubbles;
            
            si.showBubble();
                
            // The index moves on after showBubble, so the next entry handles the following bubble;
            // once it reaches bubbles.Length the else branch runs.
            si.bubbleIndex++;
            Fsm.Event(bubbleFound);
        }
        else
        {
            Fsm.Event(bubbleNotFound);
        }
    }
}
