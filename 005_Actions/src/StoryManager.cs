/*
 * Runs a comic flyby. It collects child objects as strips sorted by numeric name, binds the
 * camera-fly FSM's variables, and after waitTime moves to the first strip. GotoNextCar copies the
 * next strip's StoryInfo settings into those FSM variables and raises NextCar, or raises StopFlyby
 * past the last strip. Advance hides bubbles when asked, steps on when autoScroll is set, and
 * shows the finish GUI after the last strip. Update copies the FSM's currentZoom onto the camera
 * while zoomIn is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoryManager : MonoBehaviour {
    public List<GameObject> comicPositions;
	
	public PlayMakerFSM cameraFlyFsm;
    public float waitTime = 2f;
	public int comicIndex = -1;
	public Camera mainCamera;
	public HutongGames.PlayMaker.FsmGameObject position;
	public HutongGames.PlayMaker.FsmGameObject lookPosition;
	public HutongGames.PlayMaker.FsmFloat fsmWaitTime;
	public HutongGames.PlayMaker.FsmFloat fsmReachTime;
	public HutongGames.PlayMaker.FsmObject fsmAudioObject;
	
	public HutongGames.PlayMaker.FsmFloat fsmOriginalZoom;
	public HutongGames.PlayMaker.FsmFloat fsmRequireZoom;
	public HutongGames.PlayMaker.FsmFloat fsmCurrentZoom;
	public HutongGames.PlayMaker.FsmBool fsmZoomIn;
	public HutongGames.PlayMaker.FsmFloat fsmZoomTime;
    
    public string loadSceneAfterEnd = "";

	public float lastValue = 0f;
    public GameObject StoryFinishGUI;

    public Object PauseEffect;
    public Object PlayEffect;
    
    bool paused;
    
    // Use this for initialization
    void Start () 
    {
		// Needs an object named Main Camera with a Camera component, and an FSM named FSM on this
		// same object.
		mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        cameraFlyFsm = HutongGames.PlayMaker.ActionHelpers.GetGameObjectFsm(this.gameObject,"FSM");
		HutongGames.PlayMaker.FsmGameObject cam = cameraFlyFsm.FsmVariables.GetFsmGameObject("camera");
		cam.Value = mainCamera.gameObject;
		comicPositions = new List<GameObject>();
		
        foreach (Transform trChild in this.gameObject.transform)
        {
            comicPositions.Add(trChild.gameObject);
            
            if(StoryFinishGUI)
                StoryFinishGUI.SetActiveRecursively(false);
        }
        
        // The sort is numeric, so strips named 1, 2 and 10 play in that order; any non-integer
        // child name makes int.Parse throw.
        comicPositions.Sort(delegate(GameObject go1, GameObject go2) 
        {
            int num1 = int.Parse(go1.name);
            int num2 = int.Parse(go2.name);
            return num1.CompareTo(num2);
        });
        
		// reset must run after comicPositions is filled, since it hides the bubbles of every strip
		// in that list.
		reset();

		position = cameraFlyFsm.FsmVariables.GetFsmGameObject("Position");
		lookPosition = cameraFlyFsm.FsmVariables.GetFsmGameObject("lookPosition");
		fsmWaitTime = cameraFlyFsm.FsmVariables.GetFsmFloat("waitTime");
		fsmReachTime = cameraFlyFsm.FsmVariables.GetFsmFloat("reachTime");
		fsmAudioObject = cameraFlyFsm.FsmVariables.GetFsmObject("audioClip");
		fsmOriginalZoom = cameraFlyFsm.FsmVariables.GetFsmFloat("originalZoom");
		fsmRequireZoom = cameraFlyFsm.FsmVariables.GetFsmFloat("requireZoom");
		fsmCurrentZoom = cameraFlyFsm.FsmVariables.GetFsmFloat("currentZoom");
		fsmZoomIn = cameraFlyFsm.FsmVariables.GetFsmBool("zoomIn");
		fsmZoomTime = cameraFlyFsm.FsmVariables.GetFsmFloat("zoomTime");
        // Both zoom values start at the camera's orthographic size, which is the base for each
        // strip's zoom ratio.
        fsmOriginalZoom.Value = mainCamera.orthographicSize;
        fsmCurrentZoom.Value = mainCamera.orthographicSize;
        
        StartCoroutine("Initialize");
    }
    IEnumerator Initialize()
    {
        yield return new WaitForSeconds(waitTime);
        GotoNextCar();
    }
    public void Advance()
    {
        // Once comicIndex has gone past the last strip, Advance resets and restarts the flyby from
        // strip 0.
        if(comicIndex < comicPositions.Count)
        {
            StoryInfo currentStoryInfo = comicPositions[comicIndex].GetComponent<StoryInfo>();
            if(currentStoryInfo.disappearBubble)
                currentStoryInfo.HideAllBubbles();
            if(currentStoryInfo.autoScroll)
                GotoNextCar();
            
            // The check reads comicIndex after any autoScroll step. With 5 strips, advancing from
            // index 3 steps to 4 and schedules the finish GUI, while advancing from 4 steps to 5
            // and raises StopFlyby instead.
            if(comicIndex == comicPositions.Count - 1)
            {
	            StartCoroutine(WaitAndShowFinish());
            }
        }
        else
        {
            reset();
            GotoNextCar();
        }
    }
    
    IEnumerator WaitAndShowFinish()
    {
        // The finish GUI appears after a fixed 2.5-second delay.
        yield return new WaitForSeconds(2.5f);
        if(StoryFinishGUI)
            StoryFinishGUI.SetActiveRecursively(true);
    }
    
    public void GotoNextCar()
    {
        // The index is incremented first, so from the reset value of -1 the first call shows strip
        // 0.
        comicIndex++;
        if(comicIndex < comicPositions.Count)
        {
            StoryInfo si = comicPositions[comicIndex].GetComponent<StoryInfo>();
            si.HideAllBubbles();
            position.Value = comicPositions[comicIndex];
            lookPosition.Value = comicPositions[comicIndex];
            fsmWaitTime.Value = si.waitTime;
            fsmReachTime.Value = si.reachTime;
            fsmAudioObject.Value = si.audioClip;
            // requireZoom acts as a magnification: with an original size of 5 and requireZoom of
            // 2, the target orthographic size is 2.5, and a requireZoom of 1 keeps the original
            // size.
            float v = fsmOriginalZoom.Value / si.requireZoom;
            fsmRequireZoom.Value = v;
            fsmZoomTime.Value = si.zoomTime;
            
            // All the FSM variables above are set before NextCar is raised, so the FSM reads this
            // strip's values.
            cameraFlyFsm.Fsm.Event("NextCar");
            Debug.Log("Next strip...");
        }
        else
        {
            cameraFlyFsm.Fsm.Event("StopFlyby");
            Debug.Log("Stop Flyby...");
        }
    }
    void Update()
    {
        // The camera takes the FSM's currentZoom each frame only while zoomIn is set.
        if(fsmZoomIn.Value)
        {
            float nextZoom = fsmCurrentZoom.Value;
            
            mainCamera.orthographicSize = nextZoom;
        }
    }
    /// <summary>
    /// Unlike the end of Advance, this shows the finish GUI at once, with no delay.
    /// </summary>
    public void StopFlyByCall()
    {
        Debug.Log("stop fly by");
        if(StoryFinishGUI)
            StoryFinishGUI.SetActiveRecursively(true);
    }
    
    private void reset()
    {
        // Hiding the finish GUI and every strip's bubbles means a restarted flyby starts with none
        // of them visible.
        comicIndex = -1;
        if(StoryFinishGUI)
            StoryFinishGUI.SetActiveRecursively(false);
        foreach(GameObject go in comicPositions)
        {
            StoryInfo si = go.GetComponent<StoryInfo>();
            si.HideAllBubbles();
        }
    }
    
    private void OnClick()
    {

    }
    
    /// <summary>
    /// Spawns the effect at this object's position and rotation; a null effect does nothing.
    /// </summary>
    private void ShowEffect(Object effect)
    {
        if (effect) 
        {
            Instantiate(effect, transform.position, transform.rotation);
        }
    }
}
