/*
 * Holds the game's shared state as static fields that are read and written across scenes. init
 * clears the per-run counters and flags, copies settings from FileData, fills the light table in
 * MapCastLightMap and decides whether the screen counts as small.
 */
using UnityEngine;
public class GameData {
    public static bool isToLevel;
    public static bool isToGarage;
    public static bool isToLimit;
    public static int bigMapIndex;
    public static int smallMapIndex;
    public static int checkPointIndex;
    public static int motorIndex;
    public static int bikerIndex;
    public static int motorSpeedLevel;
    public static int motorAccLevel;
    public static int motorFixbleLevel;
    public static int retryCountLevel;
    public static int stablityLevel;
    public static bool isOver;
    public static bool isFail;
    /// <summary>
    /// Starts true until init copies the saved setting.
    /// </summary>
    public static bool isGravity = true;
    public static bool isStart;
    public static bool isListUse;
    public static bool isPlay;
    public static bool isTeach;
    public static int isRestartScene;
    public static bool isAllScreen;
    public static bool isInSea = false;
    public static bool isHeavyObj = false;
    public static bool isFirstLoading;
    public static int fireCount;
    public static int fanCount;
    public static int liftCount;
    public static int rollCount;
    public static int revolute;
    public static bool isSmallScreen;
    public static float addBounds;
    public static int successCount;
    public static void init()
    {
        revolute = 0;
        rollCount = 0;
        liftCount = 0;
        fireCount = 0;
        fanCount = 0;
        isOver = false;
        isFail = false;
        isHeavyObj = false;
        isInSea = false;
        // Only a stored 0 turns gravity off; any other value turns it on.
        if (FileData.isUseGravity == 0){
            GameData.isGravity = false;
        }else{
            GameData.isGravity = true;
        }
        addBounds = FileData.bounds;
        // Because the table is filled here, SceneLight.init, which indexes castArray, must run
        // after GameData.init.
        MapCastLightMap.init();
        isSmallScreen = false;
        // Widths under 500 pixels count as small: 480 gives true and 800 gives false. On a small
        // screen Fog.init skips its presets and SceneLight.init strips non-directional lights.
        if (Screen.width < 500)
        {
            isSmallScreen = true;
        }
        
    }
    public static void chooseBigMap(int index)
    {
        bigMapIndex = index;
    }
    public static void chooseSmallMap(int index)
    {
        smallMapIndex = index;
    }
}
