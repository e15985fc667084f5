/*
 * Runs the in-game pause state and toggles the game clock. The Escape key, and Android pause or
 * focus events, call pause. pause silences audio, hides the gaming UI, reads the level's saved
 * mission flags, sets timeScale to 0 and shows the pause menu. resume reverses this and restores
 * the gaming UI after a short delay. skip and skipResume are a separate path used only during
 * teaching, and they show a skip object instead of the menu. Every entry point checks myState, so
 * repeated calls have no effect.
 */
using UnityEngine;

public class CT_Pause : MonoBehaviour {
    public Controler controler;	// get
    public STATE myState;
    public int situation;
    public bool isInSetting;

    /// <summary>
    /// Filled by checkMission: 1 for a mission already completed in saved data, 0 otherwise.
    /// </summary>
    public int[] completeSituation = new int[CT_Mission.MISSION_COUNT];

    public enum STATE {
        resume,
        pause,
    }

    void Start() {
        myState = STATE.resume;
    }

    void Update() {
        if (GameData.isOver || GameData.isFail) {
            return;
        }

        // While paused, Escape resumes unless the settings screen is open. With settings open the
        // else branch runs instead, and pause returns at once because the state is already pause.
        if (myState == STATE.pause && !isInSetting) {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                if (!GameData.isTeach) {
                    resume();
                }
            }
        }
        else {
            // The teaching check runs only in the unpaused branch, so Escape cannot pause the game
            // during teaching.
            if (controler.gamingClickUI.isTeach) {
                return;
            }
            if (Input.GetKeyDown(KeyCode.Escape)) {
                if (controler.ct_game.isGetReady && checkCanPause()) {
                    pause();
                }
            }
        }
    }

    /// <summary>
    /// The flag is ignored: both going to background and returning trigger the same pause attempt,
    /// and only a resumed, ready, non-teaching game actually pauses.
    /// </summary>
    public void OnApplicationPause(bool flag) {
        if (Application.platform == RuntimePlatform.Android) {        
            if (controler.gamingClickUI.isTeach) {
                return;
            }
            if (GameData.isFail || GameData.isOver) {
                return;
            }
            if (controler.ct_game.isGetReady && myState == STATE.resume && checkCanPause()) {
                pause();
            }
        }
    }

    public void OnApplicationFocus(bool flag) {
        if (Application.platform == RuntimePlatform.Android) {
            if (controler.gamingClickUI.isTeach) {
                return;
            }
            if (GameData.isFail || GameData.isOver) {
                return;
            }
            if (controler.ct_game.isGetReady && myState == STATE.resume && checkCanPause()) {
                pause();
            }
        }
    }
    
    public bool checkCanPause() {
        if (GameData.isTeach) {
            return false;
        }
        else {
            return true;
        }
    }
    
    /// <summary>
    /// Runs only in teaching mode and is the opposite of pause, which refuses to run in teaching
    /// mode. It freezes time without reading mission flags.
    /// </summary>
    public void skip() {
        if (!GameData.isTeach) {
            return;
        }
        if (myState == STATE.pause) {
            return;
        }

        controler.myAudio.stopAllSound();
        pauseUnDisplayUI();
        setState();

        controler.pauseDisplayUI.skipObj.SetActiveRecursively(true);
    }

    /// <summary>
    /// Undoes skip. It restores the UI directly, where resume uses a delay.
    /// </summary>
    public void skipResume() {
        if (myState == STATE.resume) {
            return;
        }

        controler.myAudio.resume();
        controler.myAudio.motorState = Audio.MOTOR_STATE.WAIT;
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.MOTOR_NOT_ACC);

        controler.pauseDisplayUI.skipObj.SetActiveRecursively(false);

        resumeState();
        controler.gamingClickUI.pauseDisplayButton();
        controler.gamingDisplayUI.diplayUI();
    }

    public void pause() {
        if (GameData.isTeach) {
            return;
        }
        if (myState == STATE.pause) {
            return;
        }

        controler.myAudio.stopAllSound();

        // The UI is hidden and the mission flags are read before time stops. The pause menu is
        // then shown last, so it can display completeSituation.
        pauseUnDisplayUI();
        checkMission();
        setState();
        pauseDisplayUI();

    }

    public void resume() {
        if (myState == STATE.resume) {
            return;
        }

        controler.myAudio.resume();
        controler.myAudio.motorState = Audio.MOTOR_STATE.WAIT;
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.MOTOR_NOT_ACC);

        resumeUnDisplayUI();
        resumeState();
        // resumeState has already set timeScale back to 1, so this time-scaled delay can actually
        // elapse.
        Invoke("resumeDisplayUI",0.15f);
    }

    public void setState() {
        myState = STATE.pause;
        // A timeScale of 0 stops physics and any time-scaled update until resumeState sets it back
        // to 1.
        Time.timeScale = 0;
    }

    public void resumeState() {
        myState = STATE.resume;
        Time.timeScale = 1;
    }

    public void checkMission() {
        // Small map indices above 14 are skipped, which leaves completeSituation as it was set
        // last time.
        if (GameData.smallMapIndex > 14) {
            return;
        }

        situation = FileData.smallMapSituation[GameData.bigMapIndex, GameData.smallMapIndex];
        
        for (int i = 0; i < CT_Mission.MISSION_COUNT; i ++ ) {
            // Bit i of the saved value marks mission i as done. For example, 5 (binary 101) marks
            // missions 0 and 2 done.
            if ((situation & (1 << i)) != 0) {   // 如果对应的位置是1
                completeSituation[i] = 1;   // 已经完成了的任务
            }
            else {
                completeSituation[i] = 0;   // 没有完成的任务
            }
        }
    }

    public void resumeUnDisplayUI() {
        Platform.hideFreatureView();
        controler.pauseDisplayUI.unDisplayUI(false);
    }

    public void resumeDisplayUI() {
        controler.gamingClickUI.pauseDisplayButton();
        controler.gamingDisplayUI.diplayUI();
    }

    public void pauseUnDisplayUI() {
        controler.gamingClickUI.pauseUnDisplayButton();
        controler .gamingDisplayUI.unDisplayUI();
    }

    public void pauseDisplayUI() {
        controler.pauseDisplayUI.gray.gameObject.active = false;
        controler.pauseDisplayUI.displayUI(false);
    }
    
}
