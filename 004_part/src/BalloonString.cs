/*
 * Hangs a chain of joint-linked segments from the object tagged "Player Hand" and draws it as a
 * smooth line. Awake anchors segment 0 to the hand and stacks the rest above it. Each Update
 * changes the length from the vertical axis, draws a cubic Bézier through the first four segments,
 * and spreads the length evenly over the joint limits.
 */
using UnityEngine;

public class BalloonString : MonoBehaviour {

	public Transform[] segements ;
	public int res =5;
	
	public LineRenderer @string;
	public float stringLength = 4;
	
	
	public void Awake (){
		segements [0]= GameObject.FindWithTag("Player Hand").transform;
		
		for(int i =1;i< segements.Length;i++){
			segements[i].position = segements[0].position;
		}
		(segements[1].GetComponent(typeof(ConfigurableJoint))as ConfigurableJoint).connectedBody = segements[0].rigidbody;
		for(int i =1;i< segements.Length;i++){
			ConfigurableJoint jnt = segements[i].GetComponent(typeof(ConfigurableJoint))as ConfigurableJoint;
			segements[i].position = segements[0].position + new Vector3(0,jnt.linearLimit.limit*1*i,0);
		}
	}

	public void Update (){
		stringLength+=Input.GetAxis("Vertical")*0.2f;
	 	stringLength=Mathf.Clamp(stringLength,0.5f,30);		
		
			@string.SetVertexCount(res);
			//update the bezier curve positions for each frame
			for( float p=0; p < res; p +=1){
				// With res 5 the curve is sampled at t = 0, 0.25, 0.5, 0.75 and 1. It reads
				// segments 0 to 3, so the array needs at least four entries.
				@string.SetPosition((int)p, CubicBezier(p/(res-1),segements[0].position,segements[1].position,segements[2].position,segements[3].position));
			}

			//dynamically update linear limit to change string length
			for( int s=1; s  < segements.Length;s ++){
				// Four segments with length 4 give each of the three joints a limit of 4/3.
				var segdist = stringLength/(segements.Length-1);
				var joint = segements[s].GetComponent(typeof(ConfigurableJoint))as ConfigurableJoint; 
				var linc =joint.linearLimit;
				linc.limit = segdist;
				joint.linearLimit=linc;
			}
		}
 

	public static Vector3 CubicBezier(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3){
		t = Mathf.Clamp01(t);
		float q = 1-t;
		float q2 = Mathf.Pow(q,2);
		float t2 = Mathf.Pow(t,2);
		return Mathf.Pow(q,3)*p0+3*q2*t*p1+3*q*t2*p2+Mathf.Pow(t,3)*p3;
	}

}
