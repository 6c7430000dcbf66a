/*
 * Static helpers that test Event.current for mouse position, clicks, Enter and digit input, so
 * they are meant to be called while an IMGUI event is being handled.
 */
using UnityEngine;

namespace ObvaTro
{
	public static class UtilEvent
	{
		public static bool IsMouseOn( Rect rect )
		{
			return rect.Contains( Event.current.mousePosition );
		}

		public static bool IsClicked( Rect rect )
		{
			return Event.current.type == EventType.mouseDown && IsMouseOn( rect );
		}

		public static bool IsEnterPressed()
		{
			if( Event.current.isKey )
			{
				if( Event.current.keyCode == KeyCode.Return || Event.current.keyCode == KeyCode.KeypadEnter )
				{
					return true;
				}
			}
			return false;
		}
		

		/// <summary>
		/// Non-key events count as valid, so only a key event with a non-digit character is
		/// rejected.
		/// </summary>
		public static bool IsInputUnsignedNumber()
		{
			if( Event.current.isKey )
			{
				char ch = Event.current.character;
				if( ch < '0' || ch > '9' )
				{
					return false;
				}
			}
			return true;
		}
	}
}
