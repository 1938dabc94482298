// Stand-in for Unity's Event (the current GUI event; the host runs OnGUI once a frame, as a repaint).
namespace UnityEngine
{
	public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, Repaint = 7, Used = 12 }

	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
		public Vector2 mousePosition;
		public int clickCount;
		public bool shift, alt;
		public KeyCode keyCode;
		public char character;

		public void Use() { type = EventType.Used; }
	}
}
