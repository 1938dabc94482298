// Stand-in for NGUI 2.x's IgnoreTimeScale and SpringPosition (eases a transform to its target, then disables itself).
using System;
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
	float mRealTime, mRealDelta;
	bool mStarted;

	protected float realTimeDelta { get { return mRealDelta; } }

	protected float UpdateRealTimeDelta()
	{
		float t = Time.realtimeSinceStartup;
		mRealDelta = mStarted ? Math.Max(0f, t - mRealTime) : 0f;
		mRealTime = t;
		mStarted = true;
		return mRealDelta;
	}
}

public class SpringPosition : IgnoreTimeScale
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool worldSpace;
	public bool ignoreTimeScale;

	void Update()
	{
		float delta = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;
		Vector3 pos = worldSpace ? transform.position : transform.localPosition;
		Vector3 next = new Vector3(NGUIMath.SpringLerp(pos.x, target.x, strength, delta),
			NGUIMath.SpringLerp(pos.y, target.y, strength, delta), NGUIMath.SpringLerp(pos.z, target.z, strength, delta));
		// On arrival this stub only snaps to the target and disables itself, while NGUI's
		// SpringPosition also calls its onFinished delegate and can message an eventReceiver.
		if ((next - target).sqrMagnitude < 0.0001f) { next = target; enabled = false; }
		if (worldSpace) transform.position = next; else transform.localPosition = next;
	}

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}
}
