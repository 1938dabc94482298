/*
 * Treats this object's children as waypoints of a path, where line i runs from child i to child
 * i+1, and records how well a player follows each line. setLineScore is the entry point. It can
 * penalise heading error, widens the line's min/max score range, fires path events in curve-time
 * order, and once tells the player's playerFollowPath that the path is finished. getLineScore,
 * getPathScore and getPathScoreRange turn these ranges into per-line values and accuracy/progress
 * pairs. OnGUI shows the pairs as text, and DrawLines shows them as coloured gizmo lines.
 * resetLines, called by Start, must run before any scoring.
 */
using UnityEngine;

public class wayPointsPath : MonoBehaviour {
	public bool currentPath = false;
	/// <summary>
	/// These static switches are shared by all paths. They turn on or off the range, direction and
	/// orientation gizmos drawn by DrawLines.
	/// </summary>
	public static bool sDrawRanges = true;
	
	public static bool sDrawPathDirecttion  = true;
	public static bool sDrawPathOrientation  = true;

	/// <summary>
	/// A method name and string argument sent to this GameObject when scoring passes the event's
	/// time on the orientation curve.
	/// </summary>
	[System.Serializable]
	public class AnimEvent {
		public string functionName;
		public string stringParameter;
		public float time;
	}

	/// <summary>
	/// Lowest and highest score seen for a line. The start values put min above max, which marks
	/// the line as not yet scored.
	/// </summary>
	private class lineScore {
		public float minScore = 10000f;
		public float maxScore = -1f;
	}

	public float pathDuration = +1.0f;
	public bool enableOrientation = true;
	[HideInInspector]
	public float pathOrienation = 0;
	/// <summary>
	/// Maps curve time to an extra yaw angle in degrees. The time of its last key is the span that
	/// line indices are spread over.
	/// </summary>
	public AnimationCurve pathOrienationCurve = defaultCurve();
	[HideInInspector]
	public AnimEvent[] pathEvents = new AnimEvent[1];

	/// <summary>
	/// One entry per child. The last entry has no line, and getPathScore does not count it.
	/// </summary>
	private lineScore[] linesScores;
	public bool enableRender = true;

	/// <summary>
	/// Set once pathFinished has been sent; resetLines clears it, together with the curve time up
	/// to which events have fired.
	/// </summary>
	private bool mScored = false;
	private float mLastEvalTime;
	/// <summary>
	/// Colour used by the next drawLine call, so callers set it first.
	/// </summary>
	private Color lineColor = Color.white;
	
	void Start () {
		resetLines();
		currentPath = false;
		
		if (animation != null)
		{
			animation.enabled = false;
			animation.playAutomatically = false;
		}
	}

	public void resetLines()
	{
		mScored = false;
		mLastEvalTime = 0;

		// The array is sized from the current child count, so this must run again after waypoints
		// are added or removed.
		linesScores = new lineScore[transform.childCount];
		for (int cc = 0; cc< linesScores.Length;cc++)
		{
			linesScores[cc] = new lineScore();
		}

	}

	/// <summary>
	/// A flat zero curve from time 0 to 10, which adds no extra yaw to any line.
	/// </summary>
	static AnimationCurve defaultCurve()
	{
		AnimationCurve curve = new AnimationCurve();
		curve.AddKey(0,  0);
		curve.AddKey(10,  0);

		return curve;
	}

	private void drawLine(Vector3 p1, Vector3 p2)
	{
		// Debug.DrawLine works from any call in play mode. The Gizmos branch draws only when it is
		// called during a gizmo callback.
		if (Application.isPlaying)
		{
			Debug.DrawLine(p1,p2,lineColor);

		}
		else 
		{
			Gizmos.color = lineColor;
			Gizmos.DrawLine(p1, p2);

		}
	}

	private void showMessage(string val)
	{
		print ("++++++++++++" + val);
	}
	
	float getLineCurveTime(int lineIndex)
	{
		if (pathOrienationCurve == null) return 0;
		if (pathOrienationCurve.keys.Length == 0)
		{
			return 0;
		}
		float endTime = pathOrienationCurve.keys[pathOrienationCurve.length-1].time;

		float time = endTime * lineIndex / transform.childCount;
		return time;

	}
	void executeLineEvent(int lineIndex){
		float lineTime = getLineCurveTime(lineIndex);
		
		
		// Fires the events whose time lies between the last fired point and this line's time. The
		// window start moves only when at least one event fires, and revisiting earlier lines
		// fires nothing.
		if (lineTime > mLastEvalTime)
		{
			if (executeEvent(mLastEvalTime, lineTime))
			{
				mLastEvalTime = lineTime;
			}
		}
	}
	
	bool executeEvent(float start, float end){
		bool triggered = false;
		for (int i=0;i < pathEvents.Length; i++)  {

			AnimEvent evt = pathEvents[i];

			if(evt.time >= start && evt.time < end)
			{
				SendMessage(evt.functionName, evt.stringParameter);
				triggered = true;
			}
		}

		return triggered;
	   
	}

	float getPanValue(int lineIndex){
		if (pathOrienationCurve == null) return 0;
		float nextTime = getLineCurveTime(lineIndex);

		return pathOrienationCurve.Evaluate(nextTime);
	}

	void DrawLines() {

		   Transform last = transform.GetChild(0);
		   
		   for (int cc = 1; cc < transform.childCount; cc++)
		   {

				Transform next = transform.GetChild(cc);

				float panValue = getPanValue(cc);

				lineColor = getLineColor(cc-1);

				drawLine(last.position, next.position);

  				// diff points from next back to last, so the look rotation faces backwards along
  				// the line. Arms at plus and minus 45 degrees from it form an arrowhead at the
  				// midpoint that points toward next.
  				Vector3 diff = last.position - next.position;
				Quaternion quat = Quaternion.LookRotation(diff);
				Vector3 middlePoint = next.position + (diff * 0.5f);

				lineColor = Color.magenta;
				// The magenta arrowhead is turned by the curve's yaw to show the heading expected
				// on this line.
				Quaternion lineRot = quat * Quaternion.AngleAxis(45 + panValue, Vector3.up);

				Vector3 lineDestination = middlePoint + lineRot * Vector3.forward * 0.5f;

				if (sDrawPathOrientation){
					drawLine(middlePoint, lineDestination);

					lineRot = quat * Quaternion.AngleAxis(-45 + panValue, Vector3.up);
				
					lineDestination = middlePoint + lineRot * Vector3.forward * 0.5f;
					drawLine(middlePoint, lineDestination);
				}


				if (sDrawPathDirecttion){
					lineColor = Color.green;
					lineRot = quat * Quaternion.AngleAxis(45, Vector3.up);
					
					lineDestination = middlePoint + lineRot * Vector3.forward * 0.1f;
					drawLine(middlePoint, lineDestination);
					
					lineRot = quat * Quaternion.AngleAxis(-45, Vector3.up);
					lineDestination = middlePoint + lineRot * Vector3.forward * 0.1f;
					
					drawLine(middlePoint, lineDestination); 
				}

				// With a current player, draws its min width (blue), max width (red) and fail
				// distance (black) on both sides of the line. These use the same averaged joint
				// rotations as the mesh builders.
				if (playerFollowPath.currentPlayer && sDrawRanges){

					lineColor = Color.blue;
					
					Quaternion quatenion = quat * Quaternion.AngleAxis(90,Vector3.up);
					Quaternion nextQuat = quatenion;
					if (cc < transform.childCount-1){
						Vector3 vr = next.position - transform.GetChild(cc + 1).position;
						Quaternion testPathRotation = Quaternion.LookRotation(vr);
						nextQuat = Quaternion.Lerp(quat, testPathRotation, 0.5f) * Quaternion.AngleAxis(90, Vector3.up);
					}
					
					
					if (cc > 1){
						
						Vector3 vl = transform.GetChild(cc - 2).position - last.position;
						Quaternion testPathRotation = Quaternion.LookRotation(vl);
						quatenion = Quaternion.Lerp(quat, testPathRotation, 0.5f) * Quaternion.AngleAxis(90, Vector3.up);
					}

					lineDestination = quatenion * Vector3.forward * playerFollowPath.currentPlayer.pathMinWidth;


					Vector3 nextDest = nextQuat * Vector3.forward * playerFollowPath.currentPlayer.pathMinWidth;

					drawLine(last.position + lineDestination, next.position + nextDest); 
					drawLine(last.position - lineDestination, next.position - nextDest);

					lineColor = Color.red;
					lineDestination = quatenion * Vector3.forward * playerFollowPath.currentPlayer.pathMaxWidth;

					nextDest = nextQuat * Vector3.forward * playerFollowPath.currentPlayer.pathMaxWidth;
					drawLine(last.position + lineDestination, next.position + nextDest); 
					drawLine(last.position - lineDestination, next.position - nextDest);

					lineColor = Color.black;
					lineDestination = quatenion * Vector3.forward * playerFollowPath.currentPlayer.failDistance;

					nextDest = nextQuat * Vector3.forward * playerFollowPath.currentPlayer.failDistance;

					drawLine(last.position + lineDestination, next.position + nextDest); 
					drawLine(last.position - lineDestination, next.position - nextDest);
				}

				last = next;
				

		   }

	   
	}
	
	void OnDrawGizmos(){

		// A disabled path draws nothing, and a current player can turn off all path drawing
		// through inEditorDrawPaths.
		if (!(enabled)) return;
		
		if (playerFollowPath.currentPlayer)
		{
			if (!playerFollowPath.currentPlayer.inEditorDrawPaths){
				return;
			}
		}

		if (enableRender){
			DrawLines();
		}
	}

	float getPathLength(){
		if (transform.childCount < 2) return 0;
		float distance = 0;
		
		Transform prev = transform.GetChild(0);
		for (int index = 1; index < transform.childCount; index ++){
			
			Transform next = transform.GetChild(index);
			distance += Vector3.Distance(prev.position, next.position);
			prev = next;
		}
		
		return distance;
	}

	Vector3 getPathCenter(){
		Vector3 distance = Vector3.zero;
		
		
		for (int index = 0; index < transform.childCount; index ++){
			
			Transform gg = transform.GetChild(index);

			// Averages the child positions by dividing each one by the count. With no children the
			// loop does not run and the result is zero.
			distance +=  gg.position / transform.childCount;
		}
		
		return distance;
	}
	
	Vector2 getPathScore(){
		Vector2 distance =  Vector2.zero;

		for (int index = 0; index < linesScores.Length - 1; index ++){
			float ff = getLineScore(index);
			if (ff >= 0){
				distance.x += ff;
			} else {
				break;
			}
			distance.y++;
		}
		
		if (distance.y > 0){
			distance.x /= distance.y;
			
			distance.x = 1 - distance.x;
			distance.y /= (linesScores.Length - 1);
		}
		
		return distance;
	}

	public Vector2 score {
		get {
			return getPathScore();
		}
	}

	/// <summary>
	/// Works like getPathScore over lines start through end-1, with start raised to at least 0.
	/// Here y stays a raw count of scored lines rather than a fraction.
	/// </summary>
	public Vector2 getPathScoreRange(int start, int end){
		start = Mathf.Max(0, start);
		Vector2 distance =  Vector2.zero;
		
		for (int index = start; index < end; index ++){
			
			float ff = getLineScore(index);
			if (ff >= 0){
				distance.x += ff;
			} else {
				break;
			}
			distance.y++;
		}
		
		if (distance.y > 0){
			distance.x /= distance.y;
			distance.x = 1 - distance.x;
		}
		
		return distance;
	}

	/// <summary>
	/// Projects P onto the line through A and B using t = (AP·AB)/|AB|², and with segmentClamp
	/// holds t within [0,1]. Example: A=(0,0,0), B=(2,0,0) and P=(3,1,0) give t=1.5, which is
	/// clamped to 1, so the result is B.
	/// </summary>
	public static Vector3 GetClosetPoint(Vector3 A, Vector3 B, Vector3 P, bool segmentClamp)
	{
		Vector3 AP = P - A;       //Vector from A to P   
		Vector3 AB = B - A;       //Vector from A to B  
		
		float magnitudeAB = AB.sqrMagnitude;     //Magnitude of AB vector (it's length squared)     
		float ABAPproduct = Vector3.Dot(AP, AB); //The DOT product of a_to_p and a_to_b     
		float distance = ABAPproduct / magnitudeAB; //The normalized "distance" from a to your closest point  

		if (segmentClamp)
		{
			if (distance < 0)     
			{         
				distance = 0;     
			}     
			else if (distance > 1)     
			{         
				distance = 1;     
			} 
		}
		
		Vector3 Closet = A + AB * distance;     //Add the distance to A, moving towards B 
		return Closet;
	}

	public Vector3 GetClosetLine(int lineIndex, GameObject player){
		Transform last = transform.GetChild(lineIndex);

		Transform next = transform.GetChild(lineIndex+1);

		return GetClosetPoint(last.position,next.position,player.transform.position, true);
	}

	public void drawLine(int lineIndex){
		lineColor = Color.green;
		Transform last = transform.GetChild(lineIndex);
		Transform next = transform.GetChild(lineIndex+1);
		
		drawLine(last.position, next.position);
	}
	
	float getNextLineScore(int lineIndex)
	{
		if (lineIndex < transform.childCount-2)
			return getLineScore(lineIndex+1);
		else return getLineScore(0);
	}
	
	public float getPanDiff(int lineIndex, GameObject player)
	{
		float panValue = getPanValue(lineIndex);
		
		
		Transform last = transform.GetChild(lineIndex);

		Transform next = transform.GetChild(lineIndex+1);
		
		Vector3 diff = last.position - next.position;

		// Turning the backwards-facing look rotation by 180 degrees gives the line's forward
		// heading, and the curve's yaw is then added. Quaternion.Angle returns the gap to the
		// player's rotation in degrees, from 0 to 180.
		Quaternion quat = Quaternion.LookRotation(diff)  * Quaternion.AngleAxis(180 + panValue, Vector3.up);
		
		return Quaternion.Angle(quat, player.transform.rotation);
	}

	public void setLineScore(int lineIndex, float score, GameObject player)
	{
		if (enableOrientation){
			
			float panDiff = getPanDiff(lineIndex, player);
			
			// Past 30 degrees of heading error, the score is averaged with the excess error
			// divided by 150. Example: a score of 0.2 at 105 degrees becomes (0.2 + 75/150) / 2 =
			// 0.35. At 30 degrees or less the score is unchanged.
			float maxDiff = 30;

			float panDiffFactor = 150;
			if (panDiff > maxDiff){
				score = (score + ((panDiff-maxDiff) / panDiffFactor)) / 2 ;
				
			}
		} 
		
		// Each call can only lower min or raise max, so the stored range covers every score given
		// to the line since resetLines.
		if (linesScores[lineIndex].minScore > score)
			linesScores[lineIndex].minScore = score;
		if (linesScores[lineIndex].maxScore < score)
			linesScores[lineIndex].maxScore = score;

		executeLineEvent(lineIndex);
		if (!mScored && getNextLineScore(lineIndex) != -1)
		{
			mScored = true;
			playerFollowPath plyPath = player.GetComponent<playerFollowPath>();
			if (plyPath)
			{
				plyPath.pathFinished(gameObject);
			}
		}
	}
	
	public Color getLineColor(int lineIndex)
	{
		
		if (linesScores == null  || lineIndex >= linesScores.Length)
			return Color.white;
		
		float mins = linesScores[lineIndex].minScore;
		float maxs = linesScores[lineIndex].maxScore;

		if (mins > maxs)
		{
			if (currentPath) return Color.yellow;
			else return Color.white;

		}
		
		// Color.Lerp clamps its factor, so a mean score of 1 or more shows pure red and a mean of
		// 0 or less shows pure blue.
		return Color.Lerp(Color.blue, Color.red, (mins+maxs) * 0.5f);
		
	}

	public float getLineScore(int lineIndex)
	{
		float mins = linesScores[lineIndex].minScore;
		float maxs = linesScores[lineIndex].maxScore;

		// min is above max only for a line that was never scored, and such a line is reported as
		// -1.
		if (mins > maxs)
		{
			return -1;
		}
		return (mins+maxs) * 0.5f;
	}

 	void OnGUI() {
		if (!guiText)
			return;
		if (!enableRender)
		{
			guiText.text = string.Empty;
			return;
		}	
		// The current path's label uses a fixed pixel offset. Other paths place their label at
		// their centre point projected to the screen.
		if (currentPath)
		{
			guiText.pixelOffset = new Vector2(100,Screen.height - 50);
		}
		else {
			Vector3 center = getPathCenter();
			center= Camera.main.WorldToScreenPoint(center);
			guiText.pixelOffset = new Vector2(center.x,center.y);
		}
		Vector2 score = getPathScore();
		// Example: a score of (0.8, 0.5) shows as "accuracy : 80.00% done : 50.00%".
		guiText.text = string.Format("accuracy : {0:F2}% done : {1:F2}%", score.x * 100, score.y * 100);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
