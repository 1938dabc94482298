// Stand-in for NGUI 2.x's UITable (stacks its active children downward by their widget heights) and UIGrid.
using UnityEngine;

public class UITable : MonoBehaviour
{
	public bool repositionNow;

	void LateUpdate() { if (repositionNow) Reposition(); }

	public void Reposition()
	{
		repositionNow = false;
		float s = transform.lossyScale.y;
		if (s == 0f) s = 1f;
		float top = 0f;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(child);
			float above = (b.max.y - child.position.y) / s;
			child.localPosition = new Vector3(child.localPosition.x, top - above, child.localPosition.z);
			top -= b.size.y / s;
		}
	}
}

public class UIGrid : MonoBehaviour
{
}
