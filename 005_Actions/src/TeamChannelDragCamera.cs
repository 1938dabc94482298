/*
 * Moves the target camera by pointer drags, scroll wheel and momentum, and eases it toward the
 * nearest active channel. While pressed, drags shift the camera directly and build momentum. When
 * released, the instance registered as the manager's Drag picks a target child, flags that child
 * as looked at and springs the camera toward it. Time steps come from real time so movement does
 * not follow Time.timeScale. On disable the drag slot is released and attention passes to the
 * previous channel or to the first active child.
 */
using UnityEngine;

/// <summary>
/// Drags the target camera along the team channels and eases it towards the nearest active channel,
/// telling that channel it has the camera's attention.
/// </summary>

[AddComponentMenu("Team Channel/Drag Camera")]
public class TeamChannelDragCamera : IgnoreTimeScale{

	/// <summary>
	/// Target camera that will be dragged.
	/// </summary>
	public Camera target;
	/// <summary>
	/// Widgets whose bounds limit the camera; presses are ignored when it is unset.
	/// </summary>
	public Transform rootForBounds;
	public Vector2 scale = Vector2.one;
	public float scrollWheelFactor;
	
	public UIDragObject.DragEffect dragEffect = UIDragObject.DragEffect.MomentumAndSpring;
	public float momentumAmount = 35f;
	/// <summary>
	/// Parent whose active children are the snap targets; when it is set, release does not spring
	/// back to bounds.
	/// </summary>
	public Transform snapToObjectChildren;
	
	
	Transform mTrans;
	bool mPressed = false;
	Vector3 mMomentum = Vector3.zero;
	Bounds mBounds;
	float mScroll = 0f;
	
	TeamChannelManager tcm;
	TeamChannel teamChannel;
	
	void Start () {
		if (target is Transform) target = target.camera;		
		if (target != null) { mTrans = target.transform; } else { enabled = false; }
		
		tcm = (TeamChannelManager) FindObjectOfType(typeof(TeamChannelManager));
	
		teamChannel = gameObject.GetComponent<TeamChannel>();
	}
	
	void OnEnable () {
	}
	
	void OnDisable () {
		// Frees the manager's drag slot only if this instance holds it, so another holder is not
		// cleared.
		if (tcm && tcm.Drag == this)
			tcm.Drag = null;
		
		if (teamChannel != null && teamChannel.Prev != null) {
			if (teamChannel.Prev.gameObject.active) {
				TeamChannel tc = teamChannel.Prev.GetComponent<TeamChannel>();
				if (tc != null)
					tc.Attention = true;
			} else {
				for (int i = 0; i < snapToObjectChildren.childCount; ++i) {
					Transform child = snapToObjectChildren.GetChild(i);
					if (!child.gameObject.active)
						continue;
					
					child.GetComponent<TeamChannel>().Attention = true;
					break;
				}
			}
		}
	}
	
	public bool Pressed { get { return mPressed; } }
	
	void OnPress(bool isPressed) {
		if(rootForBounds != null) {
			TeamChannelManager tcm = (TeamChannelManager) FindObjectOfType(typeof(TeamChannelManager));
			if (tcm)
				tcm.Drag = this;
			
			// Bounds are measured once per press and reused by the constrain calls until the next
			// press.
			mPressed = isPressed;
			if (isPressed) {
				mBounds = NGUIMath.CalculateAbsoluteWidgetBounds(rootForBounds);
				mMomentum = Vector3.zero;
				mScroll = 0f;
				
				// Remove the spring
				SpringPosition sp = target.GetComponent<SpringPosition>();
				// Disabling any running spring keeps it from pulling against the user's drag.
				if (sp != null) sp.enabled = false;
			} else {
				if (dragEffect == UIDragObject.DragEffect.MomentumAndSpring && snapToObjectChildren == null)
					ConstrainToBounds(false);
			}
		}
	}
		
	void OnDrag (Vector2 delta) {
		if (target != null) {
			// The delta is scaled by the negated scale, so the view follows the finger: dragging
			// right by 10 pixels with scale (1,1) moves the camera 10 units left.
			Vector3 offset = Vector3.Scale(delta, (Vector3)(-scale));
			mTrans.localPosition += offset;
			// Momentum moves halfway toward the latest offset weighted by frame time and
			// momentumAmount, which smooths single jerky frames.
			mMomentum = Vector3.Lerp(mMomentum, offset * (realTimeDelta * momentumAmount), 0.5f);
			
			// With effects other than MomentumAndSpring the camera is pushed back into bounds at
			// once, and leftover motion is dropped.
			if (dragEffect != UIDragObject.DragEffect.MomentumAndSpring && ConstrainToBounds(true)) {
				mMomentum = Vector3.zero;
				mScroll = 0f;
			}
		}
	}
	
	Vector3 CalculateConstrainOffset () {
		if (target == null || rootForBounds == null) return Vector3.zero;
		
		// The camera's viewport rect is turned into screen pixels and then into world points to
		// compare with the widget bounds.
		Vector3 _min = new Vector3(target.rect.xMin*Screen.width, target.rect.yMin*Screen.height, 0);
		Vector3 _max = new Vector3(target.rect.xMax*Screen.width, target.rect.yMax*Screen.height, 0);
		_min = target.ScreenToWorldPoint(_min);
		_max = target.ScreenToWorldPoint(_max);
		
		Vector2 minRect = new Vector2(mBounds.min.x, mBounds.min.y);
		Vector2 maxRect = new Vector2(mBounds.max.x, mBounds.max.y);
		
		
		return NGUIMath.ConstrainRect(minRect, maxRect, _min, _max);
	}
	
	public bool ConstrainToBounds (bool immediate)
	{
		if (mTrans != null && rootForBounds != null) {
			Vector3 offset = CalculateConstrainOffset();
			
			// A zero offset means the view already fits, so nothing moves and false is returned.
			if (offset.magnitude > 0f) {
				if (immediate) {
					mTrans.position -= offset;
				} else {
					SpringPosition sp = SpringPosition.Begin(target.gameObject, mTrans.position - offset, 13f);
					sp.ignoreTimeScale = true;
					sp.worldSpace = true;
				}
				return true;
			}
		}
		return false;
	}
	
	void Update() {
		if (target == null) return;
		float delta = UpdateRealTimeDelta();
		
		if (mPressed) {
			SpringPosition sp = target.GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;
			mScroll = 0f;
		} else {			
			if (tcm) {
				// The first instance to update without a press claims the manager's drag slot, and
				// only that one snaps.
				if (tcm.Drag == null)  {
					tcm.Drag = this;
				}
				
				if (tcm.Drag == this && snapToObjectChildren != null && snapToObjectChildren.childCount > 0) {
					bool flag = false;
					
					Transform nearest = null;
					float nearestDistance = 99999f;
					
					for (int i = 0; i < snapToObjectChildren.childCount; ++i) {
						Transform child = snapToObjectChildren.GetChild(i);
						if (!child.gameObject.active)
							continue;
						
						bool attn = child.GetComponent<TeamChannel>().Attention;
						// A closer child replaces the pick until a child flagged with Attention
						// has been chosen; a flagged child always replaces it, so with several
						// flagged the last wins.
						if ((Mathf.Abs(child.position.x - target.transform.position.x) < Mathf.Abs(nearestDistance) && !flag) || attn) {
							flag = child.GetComponent<TeamChannel>().Attention;
							// Kept signed, child minus camera, so it gives the direction the
							// scroll spring pulls toward.
							nearestDistance = child.position.x - target.transform.position.x;
							nearest = child;
						}					
					}
				
					// Tell the nearest team channel that he has the camera's attention
					for (int i = 0; i < snapToObjectChildren.childCount; ++i) {
						Transform child = snapToObjectChildren.GetChild(i);
						if (!child.gameObject.active)
							continue;
							
						TeamChannel tc = child.gameObject.GetComponent<TeamChannel>();
						if (tc != null)
							tc.CameraLookAtYou((nearest == child));
					}
					
					if (nearest != null) {						
						// Give the nearest team channel a pointer to the team channel before him
						nearest.GetComponent<TeamChannel>().Prev = transform;
						
						// Attention is cleared once the camera is within 0.1 units of the flagged
						// channel.
						if (nearest.GetComponent<TeamChannel>().Attention)
							if (Mathf.Abs(nearestDistance) < 0.1f)
								nearest.GetComponent<TeamChannel>().Attention = false;
					}
					
					// Capping the step at 0.1 s keeps a long frame from throwing the camera far.
					if (delta > 0.1f) delta = 0.1f;
						
					mMomentum += (Vector3)scale * (mScroll * 20f);
					// mScroll eases toward distance times step times 3: a child 2 units to the
					// right with a 0.05 s step gives 0.3, which feeds the momentum next frame.
					mScroll = NGUIMath.SpringLerp(mScroll, nearestDistance * delta * 3, 20f, delta);
					if (mMomentum.magnitude > 0.01f)
						mTrans.localPosition += NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
				}
			}
		}
	}
	
	void OnScroll(float delta) {
		if (enabled && gameObject.active) {
			// Reversing the wheel direction drops the accumulated scroll before the new input is
			// added.
			if (Mathf.Sign(mScroll) != Mathf.Sign(delta)) mScroll = 0f;
			mScroll += delta * scrollWheelFactor;
		}
	}
}
