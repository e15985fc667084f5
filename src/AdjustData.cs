/*
 * Central static tuning table of counts, timings and conversion rates read elsewhere in the game.
 * It also holds per-map and per-motor arrays that stay empty until init fills them, and
 * FileData.init calls init during startup.
 */
using UnityEngine;

public class AdjustData  {

    //bike和motor 的数量
    public static int BIKE_ALL_NUMBER = 2;

    public static int MOTOR_ALL_NUMBER = 5;

    //大关的数量和小关的数量
    public static int BIG_MAP_COUNT = 4;

    public static int SMALL_MAP_COUNT =15;

    //每个地图应该完成的和帅猛挑战的数量数量  现在策划案要求是一个地图两个
    public static int EVERY_MAP_MISSION = 2;

    //每个大关的出入锁的星星
    public static int[] mapLockStar = new int[4];

    //motor的加速度 
    //motorLevel[motorIndex, 0] = 4 速度 
    //motorLevel[motorIndex, 1] = 4; 加速度 
    //motorLevel[motorIndex, 2] = 4;可修
    //motorLevel[motorIndex, 3] = 2;传说level 中没有，感觉应该是稳定性
    public static int[,] motorLevel = new int[BIG_MAP_COUNT, 4];

    //小关卡的描述
    public static string[] smallMapDestribe = new string[BIG_MAP_COUNT];

    //只要在天上存在这个时间就会被判定为inAir
    public static float limitInAirTime = 2f;

    public static float retryExtraTime = 5f;

    //速度加成限制
    public static float maxFlameTime = 3f;

    /// <summary>
    /// Seconds aloft that earn a full maxFlameTime: the per-frame conversion is elapsed / 6 * 3, so
    /// each airborne second adds 0.5.
    /// </summary>
    public static float maxInAirTimeToMaxFlameTime = 6f;

    /// <summary>
    /// Flips that earn a full maxFlameTime, so each counted flip adds 3 / 3 = 1.
    /// </summary>
    public static float maxRotateCountToMaxFlameTime = 3f;


    //每日赠币限制
    public static int limitDay = 3;

    /// <summary>
    /// Writes rows 0 to 3 of motorLevel, so BIG_MAP_COUNT must stay at least 4 or this throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static void init()
	{





        motorLevel[0, 0] = 4;
        motorLevel[0, 1] = 4;
        motorLevel[0, 2] = 4;
        motorLevel[0, 3] = 2;


        motorLevel[1, 0] = 4;
        motorLevel[1, 1] = 4;
        motorLevel[1, 2] = 4;
        motorLevel[1, 3] = 2;

        motorLevel[2, 0] = 4;
        motorLevel[2, 1] = 4;
        motorLevel[2, 2] = 4;
        motorLevel[2, 3] = 2;

        motorLevel[3, 0] = 4;
        motorLevel[3, 1] = 4;
        motorLevel[3, 2] = 4;
        motorLevel[3, 3] = 2;


        mapLockStar[0] = 0;
        mapLockStar[1] = 35;
        mapLockStar[2] = 70;
        mapLockStar[3] = 105;

        smallMapDestribe[0] = "PORT";
        smallMapDestribe[1] = "GORGE";
        smallMapDestribe[2] = "DESERT";
        smallMapDestribe[3] = "SNOW MOUNTAIN";

    }

}
