using UnityEngine;

// A list dragged up and down: the result account list.
public class ListButtonVertical : BaseButton
{
	protected override void drag(Vector2 move, float seconds)
	{
		if (move.y == 0.0f)
		{
			return;
		}
		diff = move.y / Screen.height;
		dir = diff > 0.0f ? UiSign.UP : UiSign.DOWN;
		speed = diff / seconds;
		uiLogic.commonDragButton(this);
	}
}
