/*
 * Turns control mode, music and sound on or off in FileData, saving each change, and shows the
 * settings page or its credits page. displayUI stores the opener in from, which unDisplayUI and
 * getAudio later use to pick the screen to return to and the Audio to play through. findTransform
 * builds the buttons: in scene 0 it runs from Start. Taps arrive at commonTapButton, which
 * refreshes the check marks through setDuihao after each change.
 */
using UnityEngine;

// settings panel: opened from the main menu (displayUI(0)) or from the pause panel (displayUI(1))
public class SettingClickUI : BaseUILogic {
	public Controler controler;
	public MainUI mainUi;

	public GameObject settingObj;
	public GameObject creditObj;

	public GUITexture gravityPic;
	public GUITexture handlePic;
	public GUITexture musicPic;
	public GUITexture soundPic;
	public GUITexture resetPic;
	public GUITexture backPic;
	public GUITexture peoplePic;
	public GUITexture creditBackPic;

	public GUITexture gravityDuihao;
	public GUITexture handleDuihao;
	public GUITexture musicDuihao;
	public GUITexture soundDuihao;

	/// <summary>
	/// 0 returns to the main menu; any other value returns to the pause panel.
	/// </summary>
	public int from;

	void Start() {
		if(Application.loadedLevel == 0) { // in the level PauseClickUI.loadSetting calls init
			init();
		}
	}

	void Update() {
		// The first Escape leaves the credits page for the settings page, and a second one closes
		// the panel.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(creditObj.active) {
				displayCredit(false);
			} else if(settingObj.active) {
				unDisplayUI();
			}
		}
	}

	public void displayUI(int from) {
		this.from = from;
		settingObj.SetActiveRecursively(true);
		setDuihao();
	}

	public void unDisplayUI() {
		settingObj.SetActiveRecursively(false);
		if(from == 0) {
			mainUi.displayMain();
		} else {
			controler.pauseDisplayUI.displayUI(true);
		}
	}

	public void displayCredit(bool isCredit) {
		creditObj.SetActiveRecursively(isCredit);
		settingObj.SetActiveRecursively(!isCredit);
		if(!isCredit) {
			setDuihao();
		}
	}

	public void setDuihao() {
		// Exactly one of the two control marks shows while isUseGravity is 0 or 1.
		gravityDuihao.gameObject.active = FileData.isUseGravity == 1;
		handleDuihao.gameObject.active = FileData.isUseGravity == 0;
		musicDuihao.gameObject.active = FileData.music == 1;
		soundDuihao.gameObject.active = FileData.sounds == 1;
	}

	public Audio getAudio() {
		// Sound goes through the Audio of the scene that opened the panel: the menu's MainUI or
		// the level's Controler.
		return from == 0 ? mainUi.myAudio : controler.myAudio;
	}

	public void playMusic() {
		if(FileData.music == 0) {
			getAudio().stopSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
		} else {
			getAudio().playSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
		}
	}

	public override void findTransform() {
		addButton(gravityPic, UiSign.SETTING_GRAVITY);
		addButton(handlePic, UiSign.SETTING_HANDLE);
		addButton(musicPic, UiSign.SETTING_MUSIC);
		addButton(soundPic, UiSign.SETTING_SOUND);
		addButton(resetPic, UiSign.SETTING_RESET);
		addButton(backPic, UiSign.SETTING_BACK);
		addButton(peoplePic, UiSign.SETTING_PEOPLE);
		addButton(creditBackPic, UiSign.SETTING_CREDIT_BACK);
		settingObj.SetActiveRecursively(false);
		creditObj.SetActiveRecursively(false);
	}

	// shown while the game is paused too, so the buttons animate with PauseButtonAnimation
	public void addButton(GUITexture pic, int sign) {
		pic.gameObject.AddComponent<PauseButtonAnimation>();
		ClickButton button = pic.gameObject.AddComponent<ClickButton>();
		button.sign = sign;
		commonPauseButtonAnimationSet(button);
		commonClickButtonDelegateSet(button);
	}

	public override bool commonTouchButton(BaseButton obj) {
		// Buttons of a hidden panel still read touches through BaseUILogic.LateUpdate, so
		// returning false keeps them from ever tapping.
		if(!obj.gameObject.active) { // the panel is closed
			return false;
		}
		// A press clip that is already playing is not restarted.
		if(!obj.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr)) {
			obj.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
		}
		getAudio().playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}

	public override void commonTapButton(BaseButton obj) {
		switch(obj.sign) {
		case UiSign.SETTING_GRAVITY:
			FileData.isUseGravity = 1;
			FileData.saveIsUseGravity();
			break;
		case UiSign.SETTING_HANDLE:
			FileData.isUseGravity = 0;
			FileData.saveIsUseGravity();
			break;
		case UiSign.SETTING_MUSIC:
			// 1 - x flips 0 and 1. For example, music 1 becomes 0, and then playMusic stops the
			// background track.
			FileData.music = 1 - FileData.music;
			FileData.saveMusic();
			playMusic();
			break;
		case UiSign.SETTING_SOUND:
			FileData.sounds = 1 - FileData.sounds;
			FileData.saveSound();
			break;
		case UiSign.SETTING_RESET:
			// The value from before the reset decides. Only when music was off is playMusic
			// called, and it plays or stops by the reset value.
			int music = FileData.music;
			FileData.resetSetting();
			if(music == 0) {
				playMusic();
			}
			break;
		case UiSign.SETTING_BACK:
			unDisplayUI();
			// These cases return early: closing needs no marks, and displayCredit refreshes them
			// itself.
			return;
		case UiSign.SETTING_PEOPLE:
			displayCredit(true);
			return;
		case UiSign.SETTING_CREDIT_BACK:
			displayCredit(false);
			return;
		}
		setDuihao();
	}

	public override void commonLeaveButton(BaseButton obj) {
		// PauseButtonAnimation moves the clip on by real time, so it finishes while the game is
		// paused.
		obj.GetComponent<PauseButtonAnimation>().playAniamtion(obj.unPressAnimationStr);
	}

	public override void commonDragButton(BaseButton obj) {
	}
}
