/*
 * Finishes a level run and shows the result screen. resultSetUnDisplayUI hides the gaming UI and
 * sets each mission's state and the stars earned. It then records any best time and retry count,
 * saves the mission bits and stars, unlocks maps when star thresholds are crossed, and builds the
 * result list. checkMission must run before setFileData, because setSituation and setStar read
 * completeSituation and getStarCount. result shows the screen and sends an analytics event. In
 * teaching mode nothing is saved.
 */
using UnityEngine;

public class CT_Result : MonoBehaviour {
    public Controler controler;	// get

    public int coinCount;
    public int getStarCount;
    public int situation;
    /// <summary>
    /// Set by checkAchievement when FileData reports a new best, for the result screen to read.
    /// </summary>
    public bool isFlushCompleteTime;
    public bool isFlushRetryCount;
    public bool isLockNewLevel;

    /// <summary>
    /// 0 means not done, 1 means done in an earlier run, and 2 means done for the first time in
    /// this run.
    /// </summary>
    public int[] completeSituation = new int[CT_Mission.MISSION_COUNT];

    public void reset() {
        isLockNewLevel = false;
    }

    public void unDisplayUI() {
        controler.gamingClickUI.unDisplayButton();
        controler.gamingDisplayUI.unDisplayUI();
    }

    public void displayResultUI() {
        controler.resultDisplayUI.displayUI();
    }

    public void resultSetUnDisplayUI() {
        unDisplayUI();
        checkMission();
        checkAchievement();
        setFileData();
        controler .resultDisplayUI.createReulstAccoutList();
    }

    public void result() {
        displayResultUI();

        // The level number is sent 1-based, so the first level of big map 0 is sent as 1.
        Platform.endGameFlurrySend("end level:" + ((GameData.bigMapIndex) * AdjustData.SMALL_MAP_COUNT + 1 + GameData.smallMapIndex) + " use car : " + (GameData.motorIndex) + "  retrycount : " + GamingStorageData.retryCount);
    }

    public void setFileData() {
        setSituation();
        setStar();
    }

    public void checkAchievement() {
        if (GameData.isTeach) {
            isFlushRetryCount = false;
            isFlushCompleteTime = false;
            return;
        }
        if (FileData.setSmallMapLessTime(GameData.bigMapIndex, GameData.smallMapIndex, GamingStorageData.checkPointReachTime)) {
            isFlushCompleteTime = true;
        }
        else {
            isFlushCompleteTime = false;
        }

        if (FileData.setSmallMapLessCount(GameData.bigMapIndex, GameData.smallMapIndex, GamingStorageData.retryCount)) {
            isFlushRetryCount = true;
        }
        else {
            isFlushRetryCount = false;
        }
    }

    public void checkMission() {
        // 检查是否完成任务
        if (GameData.isTeach) {
            return;
        }
        getStarCount = 0;
        // Missions already set in saved data earn no star again; only newly met missions add to
        // getStarCount.
        situation = FileData.smallMapSituation[GameData.bigMapIndex, GameData.smallMapIndex];
       
        for (int i = 0; i < CT_Mission.MISSION_COUNT; i ++ ) {
            if ((situation & (1 << i)) != 0) {   // 如果对应的位置是1,代表已经通过了
                completeSituation[i] = 1;   // 已经完成了的任务
            }
            else {
                // The first mission is counted as met without calling checkMissionComplete.
                if (i == 0) {  // 第一个任务
                    completeSituation[i] = 2;
                    getStarCount ++;
                }
                else {
                    float index = controler.ct_mission.mission[i, 0];
                    float des = controler.ct_mission.mission[i, 1];
                    bool isComplete = controler.ct_mission.checkMissionComplete(index, des);
                    if (isComplete) {
                        completeSituation[i] = 2;
                        getStarCount++;
                    }
                    else {
                        completeSituation[i] = 0;   // 没有完成的任务
                    }
                }
            }
        }
    }

    public void setSituation() {
        if (GameData.isTeach) {
            return;
        }
        situation = 0;
        for (int i = 0; i < CT_Mission.MISSION_COUNT; i++) {
            // 保存是否完成的数据
            if (completeSituation[i] != 0) {   
                // Both 1 and 2 set the bit, so a mission stays done once saved even if this run
                // missed it.
                situation |= (1 << i); // 设置第几位上为1
            }
        }
        FileData.setSmallMapSituation(GameData.bigMapIndex, GameData.smallMapIndex, situation);
    }

    public void setStar() {
        if (GameData.isTeach) {
            return;
        }
        FileData.starCount += getStarCount;
        FileData.saveStar();
        for (int i = 0; i < AdjustData.BIG_MAP_COUNT; i++) {
            // A map unlocks only when this run's stars cross its threshold. For example, with a
            // threshold of 30, 28 stars before and 3 earned, 28 < 30 and 31 >= 30, so it unlocks
            // once and never again.
            if (FileData.starCount - getStarCount < AdjustData.mapLockStar[i] && FileData.starCount >= AdjustData.mapLockStar[i]) {
                FileData.unlockBigMap(i);
                isLockNewLevel = true;
            }
        }
        for (int i = 0; i < AdjustData.BIG_MAP_COUNT; i++) {
            // Map 0 unlocks small map 9 at 20 stars past its threshold. Every other map also
            // unlocks small map 4 at 10 stars past its threshold.
            if (i == 0) {
                if (FileData.starCount - getStarCount < AdjustData.mapLockStar[i] + 20 && FileData.starCount >= AdjustData.mapLockStar[i] + 20) {
                    FileData.unlockSmallMap(i, 9);
                    isLockNewLevel = true;
                }
            }
            else {
                if (FileData.starCount - getStarCount < AdjustData.mapLockStar[i] + 10 && FileData.starCount >= AdjustData.mapLockStar[i] + 10) {
                    FileData.unlockSmallMap(i, 4);
                    isLockNewLevel = true;
                }
                if (FileData.starCount - getStarCount < AdjustData.mapLockStar[i] + 20 && FileData.starCount >= AdjustData.mapLockStar[i] + 20) {
                    FileData.unlockSmallMap(i, 9);
                    isLockNewLevel = true;
                }
            }
        }
    }
}
