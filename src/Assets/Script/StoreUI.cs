/*
 * Runs the store panel. displayStoreUi and unDisplayStoreUi show and hide it with animations.
 * findTransform builds six purchase buttons and an exit button, all routed to this class's
 * handlers. Touching a button plays its press animation and the GUI sound. Tapping the exit
 * button, or pressing Escape while the panel is shown, closes the store. Tapping a purchase button
 * passes its slot index to BillManager.
 */
using UnityEngine;

public class StoreUI : BaseUILogic {
	public CommonClickUI commonClickUi;
	public GameObject background, right;
	public GUITexture exitPic;
	public ClickButton exitButton;
	public GUITexture[] purchasePic = new GUITexture[6];
	public ClickButton[] purchaseButton = new ClickButton[6];
	/// <summary>
	/// One value per purchase slot, indexed the same way as purchaseButton.
	/// </summary>
	public int[] coinAdd = new int[6];
	
	public bool isDisplay;

	void Update ()
	{
		// Same steps as the exit button's tap: hide the panel, clear isPurchase and release the
		// add-coin button's animation.
		if (isDisplay && Input.GetKeyDown (KeyCode.Escape)) {//按入返回键
			unDisplayStoreUi ();
			commonClickUi.isPurchase = false;
			commonClickUi.addCoinPic.gameObject.animation.Play (commonClickUi.addCoinPic.gameObject.GetComponent<BaseButton> ().unPressAnimationStr);
		}
	}

	public void displayStoreUi ()
	{
		gameObject.active = true;
		isDisplay = true;
		background.SetActiveRecursively (true);
		background.animation.Play ("pauseGrayAppear");

		right.SetActiveRecursively (true);
		right.animation.Play ("RightAppear");
	}

	public void unDisplayStoreUi ()
	{
		gameObject.active = false;
		isDisplay = false;
		background.animation.Play ("pauseGrayDisappear");
		right.animation.Play ("RightDisappear");
	}

	public override void findTransform ()
	{
		GlobalDefine.init ();
		
		coinAdd [0] = 14000;
		coinAdd [1] = 36400;
		coinAdd [2] = 84000;
		coinAdd [3] = 182000;
		coinAdd [4] = 476000;
		coinAdd [5] = 980000;
		
		// Slot i gets sign 115 + i, so slot 0 is 115 and slot 5 is 120. commonTapButton subtracts
		// 115 to get the index back.
		for (int i = 0; i < 6; i++) {
			purchaseButton [i] = purchasePic [i].gameObject.AddComponent<ClickButton> ();
			purchaseButton [i].sign = 115 + i;	
			commonSmallButtonSet (purchaseButton [i]);
		}

		exitButton = exitPic.gameObject.AddComponent<ClickButton> ();
		// Offsets are scaled by GlobalDefine.screenScale, which is read only after
		// GlobalDefine.init ran at the top of this method.
		exitButton.addExtarRect (new Rect (-40f * GlobalDefine.screenScale.x, -30f * GlobalDefine.screenScale.y, 80f * GlobalDefine.screenScale.x, 90f * GlobalDefine.screenScale.y));
		exitButton.resetRect ();
		exitButton.sign = UiSign.STORE_EXIT;
		commonSmallButtonSet (exitButton);
	}

	public void commonSmallButtonSet (BaseButton baseButton)
	{
		commonCubeButtonAnimationSet (baseButton);
		commonClickButtonDelegateSet (baseButton);
	}

	// 放在最上层(Pause和Menu层)的按钮
	public void commonBigButtonSet (BaseButton baseButton)
	{
		commonPauseButtonAnimationSet (baseButton);
		commonClickButtonDelegateSet (baseButton);
	}

	public override bool commonTouchButton (BaseButton obj)
	{
		// Does not restart the press animation if it is already playing.
		if (!obj.animation.IsPlaying (obj.pressAnimationStr)) {
			obj.animation.Play (obj.pressAnimationStr);
		}

		// The audio source is found once and cached. It comes from the first of controler, mainUi,
		// loadingUi or garageDisplayUi that is set, otherwise from chooseLevelDisplay.
		if (commonClickUi.myAduio == null) {//是否为空,判断调用的是那个类
			if (commonClickUi.controler != null) {//关卡界面 
				commonClickUi.myAduio = commonClickUi.controler.myAudio;
			} else if (commonClickUi.mainUi != null) {//主菜单 
				commonClickUi.myAduio = commonClickUi.mainUi.myAudio;
			} else if (commonClickUi.loadingUi != null) {//关卡开始前的界面 
				commonClickUi.myAduio = commonClickUi.loadingUi.mainUi.myAudio;
			} else if (commonClickUi.garageDisplayUi != null) {//车库界面 
				commonClickUi.myAduio = commonClickUi.garageDisplayUi.mainUI.myAudio;
			} else {//选择关卡界面
				commonClickUi.myAduio = commonClickUi.chooseLevelDisplay.mainUI.myAudio;
			}
		}
		commonClickUi.myAduio.playSound (Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}
	
	public override void commonTapButton (BaseButton obj)
	{
		// Example: sign 117 is not below 115, so callBilling gets index 2.
		if (obj.sign < 115) {
			switch (obj.sign) {
			case UiSign.STORE_EXIT:
				unDisplayStoreUi ();
				commonClickUi.isPurchase = false;
				commonClickUi.addCoinPic.gameObject.animation.Play (commonClickUi.addCoinPic.gameObject.GetComponent<BaseButton> ().unPressAnimationStr);
				break;
			default:
				break;
			}
		} else {
			BillManager.instance.callBilling (obj.sign - 115, commonClickUi);
		}
	}

	public override void commonLeaveButton (BaseButton obj)
	{
		obj.animation.Play (obj.unPressAnimationStr);
	}

	public override void commonDragButton (BaseButton obj)
	{
	}
}
