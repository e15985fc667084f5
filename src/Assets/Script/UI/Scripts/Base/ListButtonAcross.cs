using UnityEngine;

// A list dragged sideways: level pages, the garage model.
public class ListButtonAcross : BaseButton
{
	protected override void drag(Vector2 move, float seconds)
	{
		if (move.x == 0.0f)
		{
			return;
		}
		diff = move.x / Screen.width;
		dir = diff > 0.0f ? UiSign.RIGHT : UiSign.LEFT;
		speed = diff / seconds;
		uiLogic.commonDragButton(this);
	}
}
