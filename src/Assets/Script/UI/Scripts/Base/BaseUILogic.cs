using UnityEngine;
using System.Collections.Generic;

// A screen: builds its buttons in findTransform and takes their touches through the common* callbacks; it reads
// the touches of its buttons whose object is off.
public abstract class BaseUILogic : MonoBehaviour
{
	private List<BaseButton> buttons = new List<BaseButton>();

	public void init()
	{
		findTransform();
	}

	public abstract void findTransform();

	// finger down on the button; true when the screen takes the touch (only a taken touch can tap)
	public abstract bool commonTouchButton(BaseButton obj);

	public abstract void commonTapButton(BaseButton obj);

	public abstract void commonLeaveButton(BaseButton obj);

	public abstract void commonDragButton(BaseButton obj);

	public void commonClickButtonDelegateSet(BaseButton button)
	{
		button.uiLogic = this;
		buttons.Add(button);
	}

	void LateUpdate()
	{
		buttons.RemoveAll(button => button == null);
		foreach (BaseButton button in buttons.ToArray())
		{
			if (!button.gameObject.active)
			{
				button.readTouches();
			}
		}
	}

	public void commonCubeButtonAnimationSet(BaseButton button)
	{
		animationSet(button, "CubeButtonPress", "CubeButtonUnPress");
	}

	// buttons of the top layers (pause, menu), pressed while time is stopped
	public void commonPauseButtonAnimationSet(BaseButton button)
	{
		animationSet(button, "PauseButtonPress", "PauseButtonUnPress");
	}

	private void animationSet(BaseButton button, string press, string unPress)
	{
		button.pressAnimationStr = press;
		button.unPressAnimationStr = unPress;
	}

	public bool checkIsClickButton(BaseButton button)
	{
		return button is ClickButton;
	}

	public bool checkIsListButton(BaseButton button)
	{
		return button is ListButtonAcross || button is ListButtonVertical;
	}
}
