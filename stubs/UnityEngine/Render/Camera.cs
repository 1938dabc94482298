// Stand-in for Unity's Camera (nothing is rendered; screen/world mapping is a plain pinhole projection from the transform).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		/// <summary>
		/// Stored but not read; the mapping below is always perspective.
		/// </summary>
		public float orthographicSize = 5f;
		public float far = 1000f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		/// <summary>
		/// Fixed here; Unity's nearClipPlane is settable and defaults to 0.3.
		/// </summary>
		const float near = 0.3f;

		public static Camera main
		{
			get
			{
				foreach (Camera c in (Camera[])FindObjectsOfType(typeof(Camera)))
					if (c.enabled && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		Rect PixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		float TanHalf { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		Vector3 LocalDirection(Vector3 screen)
		{
			Rect p = PixelRect;
			float x = (screen.x - p.x) / p.width * 2f - 1f, y = (screen.y - p.y) / p.height * 2f - 1f;
			return new Vector3(x * TanHalf * p.width / p.height, y * TanHalf, 1f);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * (LocalDirection(position) * position.z); }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 d = LocalDirection(position);
			return new Ray(transform.position + transform.rotation * (d * near), transform.rotation * d);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Rect p = PixelRect;
			float x = l.x / (l.z * TanHalf * p.width / p.height), y = l.y / (l.z * TanHalf);
			return new Vector3(p.x + (x + 1f) * 0.5f * p.width, p.y + (y + 1f) * 0.5f * p.height, l.z);
		}
	}
}
