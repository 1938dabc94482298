/*
 * Tracks how closely the player follows a series of waypoint paths. Each Update while enabled runs
 * pathCheck, which resets state when the current path changes. After every StepSize of movement it
 * finds the nearest line of the wayPointsPath, advances currentPlace and scores the deviation.
 * Straying beyond failDistance restarts the path. checkScore reports a range score to
 * pathFollowGUI at fixed intervals. pathFinished, called for the current path, shows the final
 * score, activates the next path in paths and disables tracking. Only the chosen path is left
 * active.
 */
using UnityEngine;

public class playerFollowPath : MonoBehaviour {
	
	public GameObject[] paths;
	public GameObject path;
	private GameObject lastPath = null;
	
	public int currentPlace = 0;
	public float playerDist = 0;
	public float playerAngle = 0;
	
	public bool isInsidePath=false;
	public float startPathTime = 0; 
	
	public float pathMinWidth = 0.5f;
	public float pathMaxWidth = 1.5f;
	public float failDistance = 2;
	
	public GameObject nodeOnPath = null;
		
	Vector3 lastPlayerPos = Vector3.zero;
	public float StepSize = 0.2f;
	
	
	public float duration = -1;
	
	public float pathDuration = -1;
	
	/// run time stuff
	
	bool  isEnabled = true;
	
	float lastCheckTime = 0;
	int lastCheckPlace = 0;
	
	public bool inEditorDrawPaths = true;
	public float checkProgressDuration = 1;
	
	
	/// <summary>
	/// Static reference to the instance; Start logs an error if another instance already holds it.
	/// </summary>
	static public playerFollowPath currentPlayer=null;
	void OnDrawGizmos() {
       currentPlayer = this;
   	}
	void Start () {

		if(currentPlayer == null)
		{
			currentPlayer=this;
		}
		else if (currentPlayer!=this)
		{
		  Debug.LogError ("more than ine player in the scene !!!");
		}

		// Every path is deactivated first, so only the starting path ends up active.
		foreach (GameObject aPath in paths){
			if (aPath){
				aPath.SetActiveRecursively(false);
			}
		}

		if (path){
			activatePath(path,true);
		}else if (paths.Length >0){
			path = getNextPath(-1);
			if (path){
				activatePath(path,true);
			}
		}


	}
	
	
	/// <summary>
	/// Returns tracking to the start of the path, reloads its pathDuration and restarts the score
	/// check timer.
	/// </summary>
	void resetPPath(wayPointsPath wpp)
	{
		currentPlace=0;
		playerDist = 0;
		isInsidePath=false;
		isPathFinished=false;
		duration=-1;
		lastCheckPlace=0;
		pathDuration = wpp.pathDuration;


		lastCheckTime = Time.time;
		wpp.resetLines();
	}
	/// <summary>
	/// Index -1 or the last index wraps to paths[0], otherwise paths[index+1]: with 3 paths, index
	/// 2 gives paths[0]. If that object has no wayPointsPath, its first child with one is returned
	/// instead.
	/// </summary>
	GameObject getNextPath(int index)
	{
		GameObject newPath = paths[0];
		if (index != -1 && index < paths.Length-1){
			newPath = paths[index+1];
		}
		
		
		if (newPath == null){
			return null;
		}
		
		if (newPath.GetComponent<wayPointsPath>() != null){
			return newPath;
		}
		for (int i = 0; i < newPath.transform.childCount; i++) {
			GameObject pChild = newPath.transform.GetChild(i).gameObject;
			if (pChild.GetComponent<wayPointsPath>() != null){
				return pChild;
			}
		}	
		return newPath;
	
	}
	
	/// <summary>
	/// When aPath is a child of a paths entry listed before it, the whole parent entry is toggled
	/// instead.
	/// </summary>
	void activatePath(GameObject aPath,bool val)
	{
		
		for (int i=0;i<paths.Length;i++){
			if (paths[i] == aPath){
				break;
			}
			if (paths[i] != null && paths[i].transform == aPath.transform.parent){
				aPath = paths[i];
			}
		}
		
		aPath.SetActiveRecursively(val);
	}
	
	void oldnewPathActivate(GameObject oldPath,GameObject newPath)
	{
		if (oldPath){
			activatePath(oldPath, false);
		}
		if (newPath){
			activatePath(newPath, true);
		}
	}
	
	
	/// <summary>
	/// Finds the current path, or its parent, in paths and returns the following one; a null path
	/// gives the first path and an unknown path gives null.
	/// </summary>
	public GameObject switchPath(GameObject crntPath)
	{
		if (crntPath == null){
			return getNextPath(-1);
		}
		
		
		for (int i=0;i<paths.Length;i++){
			if (paths[i] == crntPath || (paths[i] != null && paths[i].transform == crntPath.transform.parent)){
				return getNextPath(i);
			}
		}
		
		return null;
	}
	
	public void pathFinished( GameObject fPath)
	{
	   if (fPath != path){
			Debug.LogError ("" + fPath + " not the current path! currect is :" + path);
			return;
		}
	
		// Score x is accuracy and y is completion, both fractions; the GUI receives them times
		// 100.
		Vector2 pScore=path.GetComponent<wayPointsPath>().score;
	
		string pScoreText = string.Format("accuracy : {0:F2}%" +
			                                 " done : {1:F2}%"
			                                 ,pScore.x*100f,pScore.y*100f);
	
		
		
		pathFollowGUI pfGUI = GetComponent<pathFollowGUI>();
		if (pfGUI != null)
		{
		 	pfGUI.showFinalScore(pScore*100f);
		}
		
		GameObject newpath = switchPath (path);
		oldnewPathActivate (path,newpath);
	    path=newpath;
		isPathFinished=true;
		setEnabled(false);
		
	}
	
	public void setEnabled(bool val)
	{
		isEnabled = val;
		if (path){
			activatePath(path, val);
		}
	}
	 
	bool isPathFinished=false;
	bool errorRaised = false;
	void checkScore()
	{
		// Runs at most once per checkProgressDuration seconds and scores only the places passed
		// since the last check.
		if (Time.time < (lastCheckTime+checkProgressDuration)){
			return;
		}
		

		
		lastCheckTime = Time.time;
		wayPointsPath wpath = path.GetComponent<wayPointsPath>();
		Vector2 score = wpath.getPathScoreRange(lastCheckPlace,currentPlace);
		
	
		pathFollowGUI pfGUI = GetComponent<pathFollowGUI>();
		if (pfGUI != null)
		{
		 	// Only the x component is scaled to a percentage before display.
		 	score.x *= 100; 
		 	pfGUI.showCurrentScore(score);
		}
	    lastCheckPlace = currentPlace;

	}
	
	
	void pathCheck()
	{
	    
	    if(path == null)
	    {
	     if (lastPath)
	     {
	      lastPath.GetComponent<wayPointsPath>().currentPath = !true;
	      lastPath=null;
	     }
	      return;
		}
		
		
		wayPointsPath wpath = path.GetComponent<wayPointsPath>();
		
		// On a path change, the previous path's currentPath flag is cleared and tracking state
		// reset.
		if (lastPath != path)
		{
		 
		 if (lastPath)
	     {lastPath.GetComponent<wayPointsPath>().currentPath = !true;}
	     lastPath = path;
		 resetPPath (wpath);

		}

		
		if (isInsidePath){
		     duration = Time.time - startPathTime;
			 playerAngle = wpath.getPanDiff(currentPlace,gameObject);
		    checkScore();
		
		}
		
		wpath.currentPath = true;
		// Sampling waits until the player has moved at least StepSize since the last sample.
		if (Vector3.Distance (lastPlayerPos,transform.position) < StepSize){
			return;
		}
		
		lastPlayerPos = transform.position;
		
		Vector3 nLine = wpath.GetClosetLine(currentPlace,gameObject);
		
		// Advances to the next line only while at least two more children remain and the next
		// line's closest point is nearer.
		if ((currentPlace+2) < (path.transform.childCount)&& isInsidePath){
			Vector3 nNextLine = wpath.GetClosetLine(currentPlace+1,gameObject);
			if (Vector3.Distance(nNextLine,transform.position ) <  Vector3.Distance(nLine,transform.position )){
				currentPlace++;
				nLine = nNextLine;
				
				
			}
		}

	
		playerDist = Vector3.Distance(nLine,transform.position );
		
	
		// Scoring starts only once the player comes within pathMinWidth of the path.
		if (!isInsidePath){
			
			if (playerDist <= pathMinWidth){
				isInsidePath=true;
				startPathTime = Time.time;
			}else{
				return;
			}
		}
		
		if (playerDist > failDistance){
			resetPPath (wpath);
			return;
		}
		
		// distFactor is 0 within pathMinWidth and rises linearly to 1 at pathMaxWidth: with 0.5
		// and 1.5, a distance of 1.0 gives 0.5.
		float distFactor = 0;
		if ( playerDist > pathMinWidth){
			distFactor = Mathf.Min(1,(playerDist-pathMinWidth)/(pathMaxWidth-pathMinWidth));
			
		}
		wpath.setLineScore(currentPlace,distFactor,gameObject);
		if (nodeOnPath != null){
			// The marker moves to the nearest point and is tinted from blue to red by deviation.
			nodeOnPath.transform.position = nLine;
			
			MeshRenderer nodeOnPathMeshR = (MeshRenderer) nodeOnPath.GetComponent<MeshRenderer>();
			
			if (nodeOnPathMeshR != null){
				nodeOnPathMeshR.renderer.material.color = Color.Lerp(Color.blue,Color.red,distFactor);
			}
		}
		
		
	}
	
	void OnGUI(){
		
		if (isEnabled && isInsidePath){
		GUI.Label (new Rect (10,200,200,20),""+duration+@"/"+pathDuration);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	if (isEnabled == true){
		  pathCheck ();
		}
	}
}
