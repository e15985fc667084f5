/*
 * Drives the level-result screen's buttons through the resultState machine. findTransform attaches
 * ClickButton components, plus a ListButtonVertical for the scrolling account list, and registers
 * each one through the base-class helpers. Touch, tap, leave and drag callbacks all return early
 * while a purchase is showing, and otherwise branch on resultState and the button's sign. Dragging
 * the list moves accountParent within its allowed range plus an overstep margin. When the drag is
 * released, setRightPosition and Update ease it back inside the range. The Escape key closes the
 * platform screen view in any state but wait.
 */
using UnityEngine;

public class ResultClickUI : BaseUILogic //按钮
{
	public enum STATE
	{
		wait, //等待状态
		accountListDisplaying, //账单开始滑动
		accountListShow, //账单滑动完成
		lastUIShow, //开始按钮等出现
		/// <summary>
		/// In the tips state touches are accepted with no clip or sound. In the rate state only the
		/// two rate buttons animate.
		/// </summary>
		tips, //提示
		rate
	}
	
	//跳过账单滑动
	public GUITexture accountNextButtonGui;
	public ClickButton accountNextButton;
	public GUITexture nextButtonPic;
	public ClickButton nextButton;
	
	
	public GUITexture menuButtonPic;
	public ClickButton menuButton;
	public GUITexture retryButtonPic;
	public ClickButton retryButton;
	
	
	//账单背景
	public GUITexture accountListPic;
	public ListButtonVertical accountListBackground;
	
	//存放各个UI
	public Controler controler;
	
	public GUITexture rateYesPic;
	public ClickButton rateYesButton;
	public GUITexture rateNoPic;
	public ClickButton rateNoButton;
	
	//在账单滑动时不能点击退出
	public bool isListMove = false;
	/// <summary>
	/// findTransform sets this to wait. The touch, tap, leave, drag and Escape handling in this
	/// class all branch on it.
	/// </summary>
	public STATE resultState;
	
	/// <summary>
	/// State of the ease-back: the list moves from resumeStart to resumeEnd over resumeLastTime
	/// seconds starting at resumeStartTime, with resumeSpeed in units per second.
	/// </summary>
	private bool isResumeStart = false;
	private float resumeStartTime = 0.0f;
	private float resumeLastTime = 0.0f;
	private float resumeStart = 0.0f;
	private float resumeSpeed = 1.0f;
	private float resumeEnd = 0.0f;
	
	void Start ()
	{
		init();
	}
	
	public override void findTransform ()
	{
		resultState = STATE.wait;
		accountNextButton = accountNextButtonGui.gameObject.AddComponent<ClickButton>();
		accountNextButton.sign = UiSign.RESULT_UI_ACCOUNT_NEXT;
		commonButtonSet(accountNextButton);
		
		//开始前进菜单，退出
		menuButton = menuButtonPic.gameObject.AddComponent<ClickButton>();
		menuButton.sign = UiSign.RESULT_UI_LAST_MENU;
		commonButtonSet(menuButton);
		retryButton = retryButtonPic.gameObject.AddComponent<ClickButton>();
		retryButton.sign = UiSign.RESULT_UI_LAST_RETRY;
		commonButtonSet(retryButton);
		nextButton = nextButtonPic.gameObject.AddComponent<ClickButton>();
		nextButton.sign = UiSign.RESULT_UI_LAST_NEXT;
		commonButtonSet(nextButton);
		
		
		// The account list uses ListButtonVertical, so drags on it reach commonDragButton with a
		// direction and a per-event distance.
		accountListBackground = accountListPic.gameObject.AddComponent<ListButtonVertical>();
		accountListBackground.sign = UiSign.RESULT_UI_ACCOUNT_LIST;
		commonButtonSet(accountListBackground);
		
		rateYesButton = rateYesPic.gameObject.AddComponent<ClickButton>();
		rateYesButton.sign = UiSign.RESULT_UI_RATE_YES;
		commonButtonSet(rateYesButton);
		rateNoButton = rateNoPic.gameObject.AddComponent<ClickButton>();
		rateNoButton.sign = UiSign.RESULT_UI_RATE_NO;
		commonButtonSet(rateNoButton);
		
	}
	
	public void commonButtonSet (BaseButton baseButton)
	{
		commonPauseButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	//按钮UIDelegate
	public override bool commonTouchButton (BaseButton obj)
	{
		// An open purchase dialog blocks every touch on this screen.
		if (controler.resultDisplayUI.commonClickUI.isPurchase)
		{
			return false;
		}
		// An inactive button rejects the touch.
		if (!obj.gameObject.active)
		{
			return false;
		}
		if (!obj.animation.IsPlaying(obj.pressAnimationStr))
		{
			// In the tips state the touch is accepted without a clip or sound, so any tap can
			// dismiss the tip.
			if (resultState == STATE.tips)
			{
				return true;
			}
			if (resultState == STATE.rate)
			{
				// Rate buttons are recognised by comparing GameObject names. Other buttons accept
				// the touch silently while the rate prompt is up.
				if (obj.name.Equals(rateYesPic.gameObject.name) || obj.name.Equals(rateNoPic.gameObject.name))
				{
					obj.animation.Play(obj.pressAnimationStr);
					controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				}
			}
			else
			{
				obj.animation.Play(obj.pressAnimationStr);
				controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
			}
		}
		
		return true;
	}
	
	public override void commonTapButton(BaseButton obj)
	{
		if (controler.resultDisplayUI.commonClickUI.isPurchase)
		{
			return;
		}
		switch (obj.sign)
		{
			case UiSign.RESULT_UI_ACCOUNT_NEXT:
				// During the slide-in this skips the animation, and once the list is shown it
				// jumps to the last UI. In any other state the tap does nothing.
				if (resultState == STATE.accountListDisplaying)
				{
					controler.resultDisplayUI.skipAccountListDisplay();
				}
				else if (resultState == STATE.accountListShow)
				{
					controler.resultDisplayUI.jumpToLast();
				}
				break;
			case UiSign.RESULT_UI_LAST_NEXT:
				// When the next level is locked, outside tutorial mode, the button is released and
				// the star shortfall is shown. For example, mustStarCount 30 with starCount 22
				// gives "Collect 30 stars to unlock. (8 left)".
				if (controler.resultDisplayUI.isNext)
				{
					if (resultState == STATE.lastUIShow)
					{
						Platform.hideFreatureView();
						if (GameData.isTeach)
						{
							GamingStorageData.reset();
							GameData.isRestartScene = GlobalDefine.NO_SCENE;
							controler.loadingUI.displyLoading(3);						
							controler.myAudio.stopAllSound();
						}
						else
						{
							GamingStorageData.reset();
							// On the last small map (index SMALL_MAP_COUNT-1) play returns to
							// level selection. Otherwise compareMap is given the current and next
							// indexes before the index is incremented, and the result decides
							// which scene is restarted.
							if (GameData.smallMapIndex == AdjustData.SMALL_MAP_COUNT - 1)
							{
								GameData.isRestartScene = GlobalDefine.NO_SCENE;
								ApplicationLevel.LoadLevel(ApplicationLevel.CHOOSE_LEVEL);
								controler.myAudio.stopAllSound();
							}
							else
							{
								GameData.isRestartScene = Func.compareMap(GameData.smallMapIndex, GameData.smallMapIndex + 1);
								GameData.smallMapIndex++;
								controler.myAudio.stopAllSound();
								controler.resultDisplayUI.missionDisplay(0);
							}
						}
					}
				}
				else
				{
					if (!GameData.isTeach)
					{
						nextButton.gameObject.animation.Play(nextButton.unPressAnimationStr);
						controler.resultDisplayUI.displayTips("Collect " + controler.resultDisplayUI.mustStarCount 
						+ " stars to unlock. (" + (controler.resultDisplayUI.mustStarCount - FileData.starCount) + " left)");
					}
				}
				break;
			case UiSign.RESULT_UI_LAST_RETRY:
				// Retry works only once the last UI is showing. Tutorial mode reloads behind
				// loading screen type 2, and other modes restart through missionDisplay(0).
				if (resultState == STATE.lastUIShow)
				{
					Platform.hideFreatureView();
					GamingStorageData.reset ();
					GameData.isRestartScene = GlobalDefine.OWN_SCENE;
					controler.myAudio.stopAllSound();
					if (GameData.isTeach)
					{
						controler.loadingUI.displyLoading(2);
					}
					else
					{
						controler.resultDisplayUI.missionDisplay(0);
					}
				}
				break;
			case UiSign.RESULT_UI_LAST_MENU:
				if (resultState == STATE.lastUIShow)
				{
					GameData.isToLevel = true;
					GameData.isToGarage = false;
					GameData.isToLimit = false;
					Platform.hideFreatureView();
					GamingStorageData.reset ();
					GameData.isRestartScene = GlobalDefine.NO_SCENE;
					controler.loadingUI.displyLoading(3);
					controler.myAudio.stopAllSound();
				}
				break;
			case UiSign.RESULT_UI_TIPS:
				controler.resultDisplayUI.unDisplayTips();
				break;
			case UiSign.RESULT_UI_RATE_NO:
				controler.resultDisplayUI.unDisplayRate();
				break;
			case UiSign.RESULT_UI_RATE_YES:
				// Closes the rate prompt first, then opens the platform rating page and reports
				// the event.
				controler.resultDisplayUI.unDisplayRate();
				Platform.rate();
				Platform.rateUsFlurrySend("rate us from level end!");
				break;
		}
	}
	
	public override void commonLeaveButton(BaseButton obj) 
	{
		if (controler.resultDisplayUI.commonClickUI.isPurchase)
		{
			return;
		}
		if (checkIsClickButton(obj))
		{
			// The release clip is skipped in the tips state, matching the touch handler, which
			// plays no press clip there.
			if (resultState == STATE.tips)
			{
				return;
			}
			obj.animation.Play(obj.unPressAnimationStr);
		}
		//在账单滑动时，要返回到指定位置
		if (checkIsListButton(obj))
		{
			// Releasing after a drag starts the ease-back. A release without a drag leaves the
			// list where it is.
			if (isListMove)
			{
				isListMove = false;
				setRightPosition();
			}
		}
	}
	
	public override void commonDragButton(BaseButton obj) 
	{
		if (controler.resultDisplayUI.commonClickUI.isPurchase)
		{
			return;
		}
		//移动显示账单
		if (resultState == STATE.accountListShow)
		{
			if (checkIsListButton(obj) && checkCanDrag(obj.dir, ref obj.diff))
			{
				isListMove = true;
				// Both branches add diff unchanged, because its sign already carries the
				// direction.
				if (obj.dir == UiSign.UP)
				{
					controler.resultDisplayUI.accountParent.transform.position
					+= new Vector3(0.0f, obj.diff, 0.0f);
				}
				else
				{
					controler.resultDisplayUI.accountParent.transform.position
					+= new Vector3(0.0f, obj.diff, 0.0f);
				}
			}
		}
	}
	
	//当拉动账单过界判断
	public bool checkCanDrag (int dir, ref float diff)
	{
		// Upward drags are checked only against the top limit (max plus allowOverstep), and others
		// only against the bottom limit (min minus allowOverstep). For example, with max 2,
		// overstep 0.5, y 2.3 and diff 0.4, the result 2.7 exceeds 2.5, so diff becomes 0.2. The
		// method always returns true.
		if (dir == UiSign.UP)
		{
			if (controler.resultDisplayUI.accountParent.transform.position.y
			+ diff 
			> controler.resultDisplayUI.maxAccountPosition + controler.resultDisplayUI.allowOverstep)
			{
				diff = controler.resultDisplayUI.maxAccountPosition 
					+ controler.resultDisplayUI.allowOverstep 
					- controler.resultDisplayUI.accountParent
						.transform.position.y;
			}
		}
		else
		{
			if (controler.resultDisplayUI.accountParent.transform.position.y
			+ diff 
			< controler.resultDisplayUI.minAccountPosition - controler.resultDisplayUI.allowOverstep)
			{
				diff = controler.resultDisplayUI.minAccountPosition 
					- controler.resultDisplayUI.allowOverstep 
					- controler.resultDisplayUI.accountParent
						.transform.position.y;
			}
		}
		return true;
	}
	
	public void setRightPosition ()
	{
		// Only a list outside [min, max] is eased back, toward the bound it crossed. The duration
		// is distance over resumeSpeed: for example, y -0.4 with min 0 takes 0.4 s at speed 1.
		if (controler.resultDisplayUI.accountParent.transform.position.y 
		< controler.resultDisplayUI.minAccountPosition)
		{
		  	isResumeStart = true;
		 	resumeStart = controler.resultDisplayUI.accountParent.transform.position.y;
			resumeEnd = controler.resultDisplayUI.minAccountPosition;
			resumeLastTime = Mathf.Abs(resumeEnd - resumeStart) / resumeSpeed;
		  	resumeStartTime = Time.time;
		}
		
		if (controler.resultDisplayUI.maxAccountPosition 
		< controler.resultDisplayUI.accountParent.transform.position.y)
		{
			isResumeStart = true;
		 	resumeStart = controler.resultDisplayUI.accountParent.transform.position.y;
			resumeEnd = controler.resultDisplayUI.maxAccountPosition;
			resumeLastTime = Mathf.Abs(resumeEnd - resumeStart) / resumeSpeed;
		  	resumeStartTime = Time.time;
		}
	}
	
	void Update ()
	{
		// The ease-back pauses while a new drag is in progress.
		if (isResumeStart && !isListMove)
		{
			// Once the duration has passed, y snaps exactly to resumeEnd and the ease-back ends.
			// Before that, y moves linearly. For example, from -0.4 to 0 over 0.4 s, after 0.1 s y
			// is -0.3.
			if (Time.time - resumeStartTime > resumeLastTime)
			{
				controler.resultDisplayUI.accountParent
				.transform.position = new Vector3(controler.resultDisplayUI.accountParent
													.transform.position.x, 
													resumeEnd, 
													controler.resultDisplayUI.accountParent
													.transform.position.z);
	  			isResumeStart = false;
			}
			else
			{
				controler.resultDisplayUI.accountParent
				.transform.position = new Vector3(controler.resultDisplayUI.accountParent
													.transform.position.x, 
					resumeStart + (resumeEnd - resumeStart) 
								* (Time.time - resumeStartTime) / resumeLastTime, 
					controler.resultDisplayUI.accountParent
													.transform.position.z);
			}
		}
		
		
		if (resultState != STATE.wait)
		{
			// Outside the wait state, the Escape key (Android back) closes the platform screen
			// view if it is showing.
			if (Input.GetKeyDown (KeyCode.Escape))
			{
				if (Platform.checkScreenViewIsShowing())
				{
					Platform.closeScreenView();
				}
			}
		}
	}
}
