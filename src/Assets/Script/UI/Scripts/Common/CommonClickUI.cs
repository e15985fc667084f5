using UnityEngine;

// the coin and star bar every screen shows; its add-coin button opens the store inside the same prefab
public class CommonClickUI : BaseUILogic {
	public Controler controler;
	public MainUI mainUi;
	public LoadingUI loadingUi;
	public ChooseLevelDisplay chooseLevelDisplay;
	public GarageDisplayUI garageDisplayUi;
	public Audio myAduio;

	public StoreUI storeUi;
	public GUITexture addCoinPic;
	public ClickButton addCoinButton;
	public GUIText coinText;
	public GUIText starText;

	public bool isPurchase;

	// UiSign.COMMON_UI_*: the screen that shows the bar
	public void setSign(int sign) {
	}

	public void display() {
		display(FileData.coinCount, FileData.starCount);
	}

	public void display(int coin, int star) {
		coinText.text = "" + coin;
		starText.text = "" + star;
	}

	public override void findTransform() {
		addCoinButton = addCoinPic.gameObject.AddComponent<ClickButton>();
		addCoinButton.sign = UiSign.COMMON_UI_ADD_COIN;
		commonCubeButtonAnimationSet(addCoinButton);
		commonClickButtonDelegateSet(addCoinButton);
		storeUi.init();
	}

	public override bool commonTouchButton(BaseButton obj) {
		if(isPurchase) {
			return true;
		}
		return storeUi.commonTouchButton(obj); // press animation and button sound, as on the store's buttons
	}

	public override void commonTapButton(BaseButton obj) {
		if(isPurchase) {
			return;
		}
		storeUi.displayStoreUi();
		isPurchase = true;
	}

	public override void commonLeaveButton(BaseButton obj) {
		if(isPurchase) { // stays pressed while the store is open; StoreUI releases it on exit
			return;
		}
		obj.animation.Play(obj.unPressAnimationStr);
	}

	public override void commonDragButton(BaseButton obj) {
	}
}
