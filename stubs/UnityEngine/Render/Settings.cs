// Stand-in for Unity's Resolution, ScaleMode and Gizmos (values kept; nothing is drawn).
namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public struct Resolution
	{
		public int width, height;
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
