// Stand-in for NGUI 2.x's NGUIMath: widget bounds (a widget is one unit square at its pivot, scaled by its transform), rect constraint and spring easing.
using System;
using UnityEngine;

public static class NGUIMath
{
	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0) return new Bounds(trans.position, Vector3.zero);
		Bounds b = new Bounds();
		bool first = true;
		foreach (UIWidget w in widgets)
		{
			int p = (int)w.pivot;
			// Every widget counts as a unit square here, labels included, while NGUI measures each
			// widget by its relative size, which for a label follows its printed text.
			float x = -(p % 3) * 0.5f, y = (p / 3) * 0.5f - 1f;
			for (int i = 0; i < 4; ++i)
			{
				Vector3 a = w.transform.TransformPoint(new Vector3(x + (i & 1), y + (i >> 1), 0f));
				if (first) { b = new Bounds(a, Vector3.zero); first = false; } else b.Encapsulate(a);
			}
		}
		return b;
	}

	public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
	{
		return new Vector2(Constrain(minRect.x, maxRect.x, minArea.x, maxArea.x), Constrain(minRect.y, maxRect.y, minArea.y, maxArea.y));
	}

	static float Constrain(float minRect, float maxRect, float minArea, float maxArea)
	{
		if (maxArea - minArea > maxRect - minRect) return (minArea + maxArea - minRect - maxRect) * 0.5f;
		if (minArea < minRect) return minArea - minRect;
		if (maxArea > maxRect) return maxArea - maxRect;
		return 0f;
	}

	public static float SpringLerp(float from, float to, float strength, float deltaTime)
	{
		return from + (to - from) * (1f - (float)Math.Exp(-strength * deltaTime));
	}

	public static Vector3 SpringDampen(ref Vector3 velocity, float strength, float deltaTime)
	{
		float keep = (float)Math.Exp(-strength * deltaTime);
		Vector3 moved = velocity * (1f - keep);
		velocity = velocity * keep;
		return moved;
	}
}
