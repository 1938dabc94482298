// Stand-in for the colouring kit's CPKPicture: a paint texture made from a line picture; the brush paints discs and the fill flood-fills up to the lines.
using System.Collections.Generic;
using UnityEngine;

public class CPKPicture : MonoBehaviour
{
	public enum CPKColouringType { DRAW, FILL }

	public Color backgroundColor = Color.white;
	public Color borderColor = Color.black;
	public Color brushColor = Color.red;
	public int brushSize = 22;
	public CPKColouringType type;
	public bool loaded;
	public Texture2D texture;

	int width, height;
	Color[] pixels;
	bool[] lines;

	public void LoadPicture(Texture2D picture)
	{
		width = picture.width;
		height = picture.height;
		texture = new Texture2D(width, height, TextureFormat.ARGB32, false);
		pixels = new Color[width * height];
		lines = new bool[width * height];
		for (int y = 0; y < height; y++)
			for (int x = 0; x < width; x++)
			{
				// Dark, opaque pixels of the picture are its lines; the rest is white paper.
				Color c = picture.GetPixel(x, y);
				int i = y * width + x;
				lines[i] = c.a > 0.5f && (c.r + c.g + c.b) / 3f < 0.5f;
				pixels[i] = lines[i] ? c : Color.white;
				texture.SetPixel(x, y, pixels[i]);
			}
		texture.Apply();
		loaded = true;
	}

	void Update()
	{
		if (!loaded || collider == null || Camera.main == null) return;
		if (type == CPKColouringType.DRAW ? !Input.GetMouseButton(0) : !Input.GetMouseButtonDown(0)) return;
		RaycastHit hit;
		if (!collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)) return;
		// The picture is a unit quad: its local x and y from -0.5 to 0.5 give the texture point.
		Vector3 local = transform.InverseTransformPoint(hit.point);
		Paint(new Vector2(local.x + 0.5f, local.y + 0.5f));
	}

	public void Paint(Vector2 uv)
	{
		if (!loaded || pixels.Length == 0) return;
		int px = Mathf.Clamp((int)(uv.x * width), 0, width - 1);
		int py = Mathf.Clamp((int)(uv.y * height), 0, height - 1);
		if (type == CPKColouringType.DRAW) Brush(px, py); else Fill(px, py);
		texture.Apply();
	}

	void Brush(int px, int py)
	{
		int r = Mathf.Max(brushSize / 2, 1);
		for (int y = py - r; y <= py + r; y++)
			for (int x = px - r; x <= px + r; x++)
				if (x >= 0 && y >= 0 && x < width && y < height && (x - px) * (x - px) + (y - py) * (y - py) <= r * r)
					Set(x, y);
	}

	void Fill(int px, int py)
	{
		Color target = pixels[py * width + px];
		if (lines[py * width + px] || Same(target, brushColor)) return;
		Stack<int> open = new Stack<int>();
		open.Push(py * width + px);
		while (open.Count > 0)
		{
			int i = open.Pop();
			if (lines[i] || !Same(pixels[i], target)) continue;
			int x = i % width, y = i / width;
			Set(x, y);
			if (x > 0) open.Push(i - 1);
			if (x < width - 1) open.Push(i + 1);
			if (y > 0) open.Push(i - width);
			if (y < height - 1) open.Push(i + width);
		}
	}

	void Set(int x, int y)
	{
		int i = y * width + x;
		if (lines[i]) return;
		pixels[i] = brushColor;
		texture.SetPixel(x, y, brushColor);
	}

	static bool Same(Color a, Color b) { return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a; }
}
