// Stand-ins for NGUI's widgets (not NGUI's code): the fields the game's scripts use, for the host to show.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
}

public class UIButton : MonoBehaviour
{
	public Sprite normalSprite2D;
	public Sprite pressedSprite2D;
}
