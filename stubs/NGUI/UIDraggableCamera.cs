// Stand-in for NGUI 2.x's UIDraggableCamera with this project's constrainToBounds switch, IsOutOfBounds and ConstraintAxis; also UIDragCamera and UIDragObject.DragEffect.
using UnityEngine;

public enum ConstraintAxis { X, Y }

public class UIDraggableCamera : MonoBehaviour
{
	public Transform rootForBounds;
	public Vector2 scale = Vector2.one;
	public bool constrainToBounds = true;

	public void Press(bool isPressed)
	{
		if (isPressed)
		{
			SpringPosition sp = GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;
		}
		else ConstrainToBounds(false);
	}

	/// <summary>
	/// No momentum is kept here. NGUI's UIDraggableCamera carries drag momentum on in Update and
	/// scrolls with the mouse wheel, but this stub only moves the camera and constrains it at once.
	/// </summary>
	public void Drag(Vector2 delta)
	{
		transform.localPosition -= new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
		ConstrainToBounds(true);
	}

	public bool ConstrainToBounds(bool immediate)
	{
		if (!constrainToBounds || rootForBounds == null) return false;
		Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(rootForBounds);
		Vector3 min, max;
		ViewArea(out min, out max);
		Vector2 o = NGUIMath.ConstrainRect(new Vector2(b.min.x, b.min.y), new Vector2(b.max.x, b.max.y), min, max);
		if (o.x == 0f && o.y == 0f) return false;
		Vector3 offset = new Vector3(o.x, o.y, 0f);
		if (immediate) transform.position -= offset;
		else SpringPosition.Begin(gameObject, transform.position - offset, 13f).worldSpace = true;
		return true;
	}

	// maxSide false: the view reaches past the content's low (left/bottom) edge; true: past its high edge.
	public bool IsOutOfBounds(ConstraintAxis axis, bool maxSide)
	{
		if (rootForBounds == null) return false;
		Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(rootForBounds);
		Vector3 min, max;
		ViewArea(out min, out max);
		if (axis == ConstraintAxis.X) return maxSide ? max.x > b.max.x : min.x < b.min.x;
		return maxSide ? max.y > b.max.y : min.y < b.min.y;
	}

	void ViewArea(out Vector3 min, out Vector3 max)
	{
		Camera cam = camera;
		if (cam == null) { min = max = transform.position; return; }
		Rect r = cam.rect;
		min = cam.ScreenToWorldPoint(new Vector3(r.xMin * Screen.width, r.yMin * Screen.height, 0f));
		max = cam.ScreenToWorldPoint(new Vector3(r.xMax * Screen.width, r.yMax * Screen.height, 0f));
	}
}

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;

	void OnPress(bool isPressed) { if (enabled && draggableCamera != null) draggableCamera.Press(isPressed); }

	void OnDrag(Vector2 delta) { if (enabled && draggableCamera != null) draggableCamera.Drag(delta); }
}

public class UIDragObject : MonoBehaviour
{
	public enum DragEffect { None, Momentum, MomentumAndSpring }
}
