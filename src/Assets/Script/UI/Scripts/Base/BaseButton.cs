using UnityEngine;

// A touch button on a GUITexture: reads the touches every frame (real time, so it works while Time.timeScale
// is 0), itself or, while its object is off, through its screen, and reports them to the screen set by
// commonClickButtonDelegateSet. It takes touches where it lies whether shown or not; the screens decide.
public class BaseButton : MonoBehaviour
{
	public int sign;
	public string pressAnimationStr;
	public string unPressAnimationStr;
	public BaseUILogic uiLogic;

	// last drag of a list button: UiSign RIGHT/LEFT/UP/DOWN, move in viewport units, viewport units per second
	public int dir;
	public float diff;
	public float speed;

	protected Rect extraRect;
	private Rect rect;
	private bool isRectSet;
	private int fingerId = -1;
	private bool isTaken;
	private Vector2 lastPosition;
	private float lastTime;
	private int lastFrame = -1;

	public void resetRect()
	{
		Rect screenRect = guiTexture.GetScreenRect();
		rect = new Rect(screenRect.x + extraRect.x, screenRect.y + extraRect.y,
			screenRect.width + extraRect.width, screenRect.height + extraRect.height);
		// kept once shown; while off it is found again at each touch (its panel may still be parked off its place)
		isRectSet = gameObject.active;
	}

	private bool isInside(Vector2 position)
	{
		if (!isRectSet)
		{
			resetRect();
		}
		return rect.Contains(position);
	}

	// what has no size on screen now (scaled to zero) takes no touch
	private bool isShown()
	{
		Rect now = guiTexture.GetScreenRect();
		return now.width > 0.0f && now.height > 0.0f;
	}

	void Update()
	{
		readTouches();
	}

	// once a frame
	public void readTouches()
	{
		if (lastFrame == Time.frameCount)
		{
			return;
		}
		lastFrame = Time.frameCount;
		bool isHeld = false;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began)
			{
				if (touch.fingerId == fingerId)
				{
					release(false);
				}
				if (fingerId == -1 && isShown() && isInside(touch.position))
				{
					fingerId = touch.fingerId;
					lastPosition = touch.position;
					lastTime = Time.realtimeSinceStartup;
					isHeld = true;
					isTaken = uiLogic.commonTouchButton(this);
				}
			}
			else if (touch.fingerId == fingerId)
			{
				isHeld = true;
				if (touch.position != lastPosition)
				{
					drag(new Vector2(touch.position.x - lastPosition.x, touch.position.y - lastPosition.y),
						Time.realtimeSinceStartup - lastTime);
					lastPosition = touch.position;
					lastTime = Time.realtimeSinceStartup;
				}
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					release(touch.phase == TouchPhase.Ended && isInside(touch.position));
				}
			}
		}
		// the finger went up while the button was hidden
		if (!isHeld && fingerId != -1)
		{
			release(false);
		}
	}

	private void release(bool isTap)
	{
		fingerId = -1;
		uiLogic.commonLeaveButton(this);
		if (isTap && isTaken)
		{
			uiLogic.commonTapButton(this);
		}
	}

	// move: pixels since the last event, seconds: real time since the last event
	protected virtual void drag(Vector2 move, float seconds)
	{
	}
}
