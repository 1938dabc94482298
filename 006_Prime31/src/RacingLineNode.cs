using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One sample of the racing line. Border and wall distances run sideways from position along the
/// node's rotation, so changing rotation moves all four edge points.
/// </summary>
[System.Serializable]
public class RacingLineNode
{	
	//Determines the position on the centerline
	public Vector3 position = Vector3.zero;
	
    //builder
	public float leftBorderDistance = 10.0f;
	public float rightBorderDistance = 10.0f;

    //builder
	//Where our walls are on this node.
	public float leftWallDistance = 15.0f;
	public float rightWallDistance = 15.0f;
	
	//For rotation interpolation
    //builder
    public Quaternion rotation = Quaternion.identity;
	
	public float banking;
	
	//How fast a vehicle can be to go through this node at max.
    public float maxSpeed = 120.0f;
	
    public RacingLineNode ()
    {
        
    }
    
    /*
     * Copies all values of another node.
     */
	public RacingLineNode (RacingLineNode other)
	{
		// Vector3 and Quaternion are structs, so the copy never shares position or rotation with
		// other.
		Vector3 otherPos = other.position;
		Quaternion otherRot = other.rotation;
 

		this.position = new Vector3(otherPos.x, otherPos.y, otherPos.z);
		this.rotation = new Quaternion(otherRot.x, otherRot.y, otherRot.z, otherRot.w);
		
		this.leftBorderDistance = other.leftBorderDistance;
        this.rightBorderDistance = other.rightBorderDistance;
        
		this.leftWallDistance = other.leftWallDistance;
		this.rightWallDistance = other.rightWallDistance;
		
		this.banking = other.banking;
		
		this.maxSpeed = other.maxSpeed;
	}
	
    /*
     * Builder API
     */
	public Vector3 GetLeftBorderPosition()
	{
		return this.position + rotation * Vector3.left * this.leftBorderDistance;
	}
	/*
     * Builder API
     */
	public Vector3 GetRightBorderPosition()
	{
		return this.position + rotation * Vector3.right * this.rightBorderDistance;
	}

    /*
     * Builder API
     */
	public Vector3 GetLeftWallPosition()
	{
		return this.position + rotation * Vector3.left * this.leftWallDistance;
	}
    /*
     * Builder API
     */
	public Vector3 GetRightWallPosition()
	{
		return this.position + rotation * Vector3.right * this.rightWallDistance;
	}
	
    /*
     * Helper API.
     */
    public RacingLineNode GetCenteredNode()
    {
        return GetDisplacedNode(0.5f);
    }
    
    
    /*
     * Helper (builder) API.
     * Moves the node between its borders and adjusts the border and wall
     * distances so that they stay in the same place.
     */
	public RacingLineNode GetDisplacedNode (float leftRightPercentage) // 0 for right, 1 for left
	{
		// The work is done on a copy, so this node stays unchanged.
		RacingLineNode node = new RacingLineNode(this);


		// Border points are taken before position moves because the shift below is measured
		// against them.
		Vector3 left = node.GetLeftBorderPosition();
		Vector3 right = node.GetRightBorderPosition();

		// 1 puts the node on the left border, 0 on the right and 0.5 midway.
		float moveLeftRight = Mathf.Clamp01(leftRightPercentage);
		node.position = moveLeftRight * left + (1.0f - moveLeftRight) * right;
    	
   		// Signed shift, positive towards the left. Example: left 6, right 14 and 0.5 put the node
   		// 10 from the left border, so distanceMoved is -4. Both borders become 10, and walls of 15
   		// become 19 left and 11 right.
   		float distanceMoved = node.leftBorderDistance - (left - node.position).magnitude;

    	node.leftBorderDistance -= distanceMoved;
    	node.leftWallDistance -= distanceMoved;
    
    	node.rightBorderDistance += distanceMoved;
    	node.rightWallDistance += distanceMoved;

     	return node;
	}
    
    /*
     * Helper API.
     */
	public static void CenterNodes (List<RacingLineNode> nodes)
	{
		if (nodes != null)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				// Each entry is replaced by a new node, so references held to the old nodes keep
				// the old values.
				nodes[i] = nodes[i].GetCenteredNode();
			}
		}
	}
    
    /*
     * Helper (builder) API.
     */
	public static void CalculateNodeRotations (List<RacingLineNode> nodes, bool closedPath)
	{
        if (nodes != null)
        {
        	Vector3Spline spline = Vector3Spline.instance;
    		AngularInterpolation angularInterpolation = AngularInterpolation.instance;
    		
    		List<Vector3> nodePositions = new List<Vector3>();
    		List<float> nodeBankings = new List<float>();
    		
    		// Positions and bankings are gathered in list order so control point indices match
    		// node indices.
    		foreach (RacingLineNode node in nodes)
    		{
    			nodePositions.Add(node.position);
    			nodeBankings.Add(node.banking);
    		}
    		
    		Vector3[] controlPoints = spline.GenerateControlPoints (nodePositions.ToArray (), closedPath);
    		float[] bankingControlPoints = angularInterpolation.GenerateControlPoints (nodeBankings.ToArray (), closedPath);
    		
            int nodesCount = nodes.Count;
          	for (int i = 0; i < nodesCount; i++)
        	{
        		// t runs from 0 to (n-1)/n and never reaches 1. With 4 nodes it is 0, 0.25, 0.5,
        		// 0.75. Spacing follows index, not distance between nodes.
        		float t = (float)i / (float)nodesCount;
    			nodes[i].rotation = spline.InterpolateRotation(controlPoints, bankingControlPoints, closedPath, t);
    		}
       	}
	}
}
