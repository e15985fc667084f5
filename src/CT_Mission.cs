/*
 * Builds the three missions of the current level and judges whether each one is met. init fills
 * the text templates, reads the level's record from the Mission/mission text resource, and stores
 * each mission's type and target in mission, with a finished sentence in missionDestribe.
 * CT_Result later passes each stored type and target back into checkMissionComplete. That method
 * compares them against the run statistics in GamingStorageData and GameData. init must run before
 * either table is read.
 */
using UnityEngine;

public class CT_Mission : MonoBehaviour {
    public Controler controler;	// get

    public const int MISSION_COUNT = 3;
    public const int MISSION_ALL_COUNT = 12;

    /// <summary>
    /// Singular wording used only when a total-backflip mission has a target of exactly 1.
    /// </summary>
    private const string Destribe7Other = "Total Backflips : # Count.";
    /// <summary>
    /// Templates indexed by mission type 0 to 11. The "#" in each template is replaced by the
    /// target value.
    /// </summary>
    private string[] destribe = new string[MISSION_ALL_COUNT];
    /// <summary>
    /// Row i holds mission i: column 0 is the type, used as an index into destribe and
    /// checkMissionComplete, and column 1 is the target.
    /// </summary>
    public float[,] mission = new float[MISSION_COUNT, 2];
    public string[] missionDestribe = new string[MISSION_COUNT];
    

    
    // Use this for initialization
    public void init() {
        destribe[0] = "Pass Level.";
        destribe[1] = "All Coins Picked.";
        destribe[2] = "Finish Time : # Seconds.";
        destribe[3] = "Total Nitro Time : # Seconds.";
        destribe[4] = "No Crash.";
        destribe[5] = "Total Soar Time : # Seconds.";
        destribe[6] = "Soar Time : # Seconds.";
        destribe[7] = "Total Backflips : # Counts.";
        destribe[8] = "Backflip angle : #.";
        destribe[9] = "Total Frontflips : # Counts.";
        destribe[10] = "Frontflip angle : #.";
        destribe[11] = "No Nitro Used.";

        TextAsset ta = Resources.Load("Mission/mission") as TextAsset;
        string allStr = ta.text;

        // Records are stored level after level, for example level 2 of big map 1 is record
        // SMALL_MAP_COUNT + 2.
        int levelIndex = GameData.bigMapIndex * AdjustData.SMALL_MAP_COUNT + GameData.smallMapIndex;

        // Each record holds type and target pairs, and the loop reads the first six parts as three
        // pairs. A missing record or part, or unparsable text, throws.
        string[] str = allStr.Split(GlobalDefine.Seperator_Para_Array);
        string[] str2 = str[levelIndex].Split(GlobalDefine.Seperator_Part_Array);
        for (int i = 0; i < MISSION_COUNT; i++) {
            mission[i, 0] = float.Parse(str2[i * 2]);
            mission[i, 1] = float.Parse(str2[i * 2 + 1]);
            // The type is parsed again as an int to pick the template. A value outside 0 to 11
            // throws here.
            missionDestribe[i] = destribe[int.Parse(str2[i * 2])];
            // Angle missions store the target in full turns, so a target of 0.5 is shown as 180.
            if (mission[i, 0] == 8 || mission[i, 0] == 10) {
                missionDestribe[i] = missionDestribe[i].Replace("#", ((mission[i, 1] * 360).ToString()));
            }
            else if (mission[i, 1] == 1 && int.Parse(str2[i * 2]) == 7) {
                missionDestribe[i] = Destribe7Other.Replace("#", mission[i, 1].ToString());
            }
            else {
                missionDestribe[i] = missionDestribe[i].Replace("#", mission[i, 1].ToString());
            }
        }
    }

    /// <summary>
    /// index is the mission type from column 0 and des is the target from column 1. Time, nitro and
    /// soar targets are compared against the stored run totals.
    /// </summary>
    public bool checkMissionComplete(float index, float des) {
        if (index == 0) {
            if (GameData.isOver) {
                return true;
            }
            else {
                return false;
            }
        }
        else if (index == 1) {
            // Exactly three coins must be held, whatever des says.
            if (GamingStorageData.checkPointGetCoinCount == 3) {
                return true;
            }
            else {
                return false;
            }
        }
        else if (index == 2) {
            // The time mission needs both a reach time at or under the target and a finished
            // level, so a fast run that fails does not count.
            if (GamingStorageData.checkPointReachTime <= des && GameData.isOver) {
                return true;
            }
            else {
                return false;
            }
        }
        else if (index == 3) {
            if (GamingStorageData.checkPointUseFlamePushTime >= des) {
                return true;
            }
            else {
                return false;
            }
        }
        else if(index == 4){
            if (GamingStorageData.retryCount == 0 && GameData.isOver) {
                return true;
            }
            else {
                return false;
            }
        }
        else if (index == 5) {
            if (GamingStorageData.checkPointReachInAirTime >= des) {
                return true;
            }
            else {
                return false;
            }
        }
        else if (index == 6) {
            // The single-soar, single-backflip and single-frontflip missions pass when any one
            // recorded attempt meets the target. An empty list fails.
            for(int i = 0;i < GamingStorageData.checkPointReachInAirTimeOnce.Count;i ++){
                if (GamingStorageData.checkPointReachInAirTimeOnce[i] >= des) {
                    return true;
                }
            }
            return false;
        }
        else if (index == 7) {
            if (GamingStorageData.checkPointNegativeRotationCount >= des) {
                return true;
            }
            else {
                return false;
            }
        }
        else if (index == 8) {
            for (int i = 0; i < GamingStorageData.checkPointNegativeRotationCountOnce.Count; i++) {
                if (GamingStorageData.checkPointNegativeRotationCountOnce[i] >= des) {
                    return true;
                }
            }
            return false;
        }
        else if (index == 9) {
            if (GamingStorageData.checkPointForwardRotationCount >= des) {
                return true;
            }
            else {
                return false;
            }
        }
        else if (index == 10) {
            for (int i = 0; i < GamingStorageData.checkPointForwardRotationCountOnce.Count; i++) {
                if (GamingStorageData.checkPointForwardRotationCountOnce[i] >= des) {
                    return true;
                }
            }
            return false;
        }
        else {  // 11
            if (GamingStorageData.checkPointUseFlamePushTime == 0 && GameData.isOver) {
                return true;
            }
            else {
                return false;
            }
        }
    }
}
