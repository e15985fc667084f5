using UnityEngine;

public class ClickButton : BaseButton
{
	// played instead of the button's own clips when set (the level map tiles)
	public Animation link;
	public int bigMapIndex;
	public int smallMapIndex;

	// pixels: x, y move the hit rectangle, width, height enlarge it
	public void addExtarRect(Rect extra)
	{
		extraRect = extra;
	}
}
