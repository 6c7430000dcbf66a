// Stand-in for NGUI's UISprite: a widget that shows an atlas sprite by name.
using UnityEngine;

public class UISprite : UIWidget
{
	public string spriteName;
}
