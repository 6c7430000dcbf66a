// Stand-in for the Unity engine's Event: the current input event, which a test sets.
namespace UnityEngine
{
	public enum EventType { mouseDown, mouseUp, keyDown, keyUp }

	public enum KeyCode { None, Return, KeypadEnter, Escape }

	public class Event
	{
		public static Event current { get; set; }

		public EventType type;
		public KeyCode keyCode;
		public char character;
		public Vector2 mousePosition;

		public bool isKey { get { return type == EventType.keyDown || type == EventType.keyUp; } }
	}
}
