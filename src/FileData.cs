/*
 * Keeps player progress and settings in static fields mirrored to PlayerPrefs, each value paired
 * with a key string. init builds the indexed keys and loads every value with a default. It then
 * syncs the chosen motor into GameData and initializes GameData, AdjustData and other static
 * classes. Most setters change the in-memory copy, write its key and call PlayerPrefs.Save at
 * once. Motors, riders, big maps and small maps are tracked as int bitmasks in which bit i stands
 * for index i.
 */
using UnityEngine;

public class FileData : MonoBehaviour {


    //标记哪个摩托车和哪个角色正在被使用
    public static string USING_MOTOR = "useMotor";

    /// <summary>
    /// Index of the motor in use; setGameData copies its motorProperty row into GameData.
    /// </summary>
    public static int usingMotor;

    public static string HAVE_MOTOR = "haveMotor";

    /// <summary>
    /// Bitmask of owned motors, with bit i for motor i. It defaults to 1, so only motor 0 is owned
    /// at first.
    /// </summary>
    public static int haveMotor;

    //每种motor的属性， 速度，加速，可修，太稳，换车
    public static string[,] MOTOR_PROPERTY = new string[AdjustData.MOTOR_ALL_NUMBER,5];

    /// <summary>
    /// Per-motor upgrade levels; columns 0–4 match the five GameData level fields that setGameData
    /// fills, and all default to 0.
    /// </summary>
    public static int[,] motorProperty = new int[AdjustData.MOTOR_ALL_NUMBER, 5];

    public static string USING_PERSON = "usePerson";

    public static int usingPerson;

    public static string HAVE_PERSON = "havePerson";

    /// <summary>
    /// Bitmask of owned riders, built like haveMotor, with a default of 1.
    /// </summary>
    public static int havePerson; 



    //标记大关，和小关的打通状态， 2代表现在需要玩的关卡，0代表当前关卡已经胜利了，1代表精英关卡，whatever了

    public static string BIG_MAP_PASSED = "bigMapPass";

    /// <summary>
    /// Bitmask of unlocked big maps; the default of 1 unlocks map 0 only.
    /// </summary>
    public static int bigMapPassed;

    public static string[] SMALL_MAP_PASSED = new string[AdjustData.BIG_MAP_COUNT];

    /// <summary>
    /// For each big map, a bitmask of playable small maps, with bit j for small map j.
    /// </summary>
    public static int[] smallMapPassed = new int[AdjustData.BIG_MAP_COUNT];
    //标记每个小关卡的情况

    public static string[,] SMALL_MAP_SITUATION = new string[AdjustData.BIG_MAP_COUNT,AdjustData.SMALL_MAP_COUNT];

    public static int[,] smallMapSituation = new int[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];

    //小关卡花费时间最少，保存在内存中
    public static string[,] SMALL_MAP_LESS_TIME = new string[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];

    /// <summary>
    /// -1 means no best time yet, the sentinel setSmallMapLessTime compares against;
    /// smallMapLessCount uses the same rule.
    /// </summary>
    public static float[,] smallMapLessTime =new float[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];

    //小关卡死亡最少的次数
    public static string[,] SMALL_MAP_LESS_COUNT = new string[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];

    public static int[,] smallMapLessCount = new int[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];


    public static string STAR_COUNT = "starCount";

    public static int starCount;

    public static string COIN_COUNT = "coinCount";

    public static int coinCount;


    public static string MUSIC = "music";

    public static int music;

    public static string SOUNDS = "sound";

    public static int sounds;

    public static string IS_USE_GRAVITY = "isUseGravity";

    public static int isUseGravity;

    public static string LOADING_TIME = "loadingTime";

    public static string loadingTime;
    
            

    //车库是否内有新东西


    public static string GARAGE_IS_NEW = "garageIsNew";

    public static int garageIsNew = 0;

    //是否提示买一台新的（只买一次）
    public static string REMIND_BUY_NEW_BIKE = "remindBuyNewBike";

    public static int remindBuyNewBike = 0;


    public static string RATE_ADD_COUNT = "rateAddCount";

    /// <summary>
    /// Capped at 20 by setRateAddCount.
    /// </summary>
    public static int rateAddCount = 0;


    public static string IS_RATE = "isRate";

    public static int isRate = 0;

    /// <summary>
    /// Capped at 10 by setLoadingCount.
    /// </summary>
    public static int loadingCount = 0;

    public static string LOADING_COUNT = "loadingCount";


    public static int dailyLoadingCount = 0;

    public static string DAILY_LOADING_COUNT = "dailyLoadingCount";

    public static float bounds = 0;

    public static string BOUNDS = "bounds";

    public static int adFree = 0;

    public static string ADFREE = "adFree";

    /// <summary>
    /// One flag per index 0–3, set to 1 by setRecord; no method here clears it.
    /// </summary>
    public static int[] limitRecormd = new int[4];

    public static string[] LIMIT_RECORDM = new string[4];
    

    /// <summary>
    /// Order matters: keys are built before any read, motorProperty is read before setGameData uses
    /// it, and the other static classes initialize last.
    /// </summary>
    public static void init()
    {
        for (int i = 0; i < AdjustData.BIG_MAP_COUNT; i++)
        {
            SMALL_MAP_PASSED[i] = ("smallMapPassed" + i);
            
        }

        for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                MOTOR_PROPERTY[i, j] = ("motorProperty" + i + "-" + j);
            }
        }

        for (int i = 0; i < AdjustData.BIG_MAP_COUNT; i++)
        {
            for (int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++)
            {
                SMALL_MAP_SITUATION[i, j] = ("smallMapSutiation" + i + "-" + j);
                SMALL_MAP_LESS_TIME[i, j] = ("smallMapLessTime" + i + "-" + j);
                SMALL_MAP_LESS_COUNT[i, j] = ("smallMapLessCount" + i + "-" + j);

            }
        }

        for (int i = 0; i < 4; i++)
        {
            LIMIT_RECORDM[i] = "limitRecord" + i;
        }

        // Each read falls back to its default when the key is absent, so a fresh save owns motor 0
        // and rider 0 and uses both.
        usingMotor = PlayerPrefs.GetInt(USING_MOTOR, 0);
		haveMotor = PlayerPrefs.GetInt(HAVE_MOTOR, 1);

        usingPerson = PlayerPrefs.GetInt(USING_PERSON, 0);
        havePerson = PlayerPrefs.GetInt(HAVE_PERSON, 1);

        for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                motorProperty[i,j] = PlayerPrefs.GetInt(MOTOR_PROPERTY[i,j], 0);
            }
        }

        bigMapPassed = PlayerPrefs.GetInt(BIG_MAP_PASSED, 1);
		//新手大关
		smallMapPassed[0] = PlayerPrefs.GetInt(SMALL_MAP_PASSED[0], Func.getBitMask(10));
        // Maps from 1 on default to an empty mask, unlike map 0, and gain playable small maps only
        // through unlockBigMap or unlockSmallMap.
        for (int i = 1; i < AdjustData.BIG_MAP_COUNT; i++)
        {
            smallMapPassed[i] = PlayerPrefs.GetInt(SMALL_MAP_PASSED[i], 0);
        }

        for (int i = 0; i < AdjustData.BIG_MAP_COUNT; i++)
        {
            for (int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++)
            {
                smallMapSituation[i, j] = PlayerPrefs.GetInt(SMALL_MAP_SITUATION[i, j], 0);
                smallMapLessTime[i,j] = PlayerPrefs.GetFloat(SMALL_MAP_LESS_TIME[i, j], -1f);
                smallMapLessCount[i, j] = PlayerPrefs.GetInt(SMALL_MAP_LESS_COUNT[i, j], -1);

            }
        }




        for (int i = 0; i < 4; i++)
        {
            limitRecormd[i] = PlayerPrefs.GetInt(LIMIT_RECORDM[i], 0);
        }



        starCount = PlayerPrefs.GetInt(STAR_COUNT, 0);

        coinCount = PlayerPrefs.GetInt(COIN_COUNT, 0);

        sounds = PlayerPrefs.GetInt(SOUNDS, 1);
        music= PlayerPrefs.GetInt(MUSIC, 1);
        isUseGravity = PlayerPrefs.GetInt(IS_USE_GRAVITY, 0);

        loadingTime = PlayerPrefs.GetString(LOADING_TIME, "-10");

        garageIsNew = PlayerPrefs.GetInt(GARAGE_IS_NEW, 0);

        remindBuyNewBike = PlayerPrefs.GetInt(REMIND_BUY_NEW_BIKE, 0);

        isRate = PlayerPrefs.GetInt(IS_RATE, 0);

        rateAddCount = PlayerPrefs.GetInt(RATE_ADD_COUNT, 0);

        loadingCount = PlayerPrefs.GetInt(LOADING_COUNT, 0);

        adFree = PlayerPrefs.GetInt(ADFREE, 0);

        dailyLoadingCount = PlayerPrefs.GetInt(DAILY_LOADING_COUNT, 0);

        bounds = PlayerPrefs.GetFloat(BOUNDS, 0);


        setGameData();

        debugLogMessage();

		GameData.init();
		AdjustData.init();
		Fog.init();
		MapCastLightMap.init();
		SceneLight.init();

        Tips.init();
	}

    public static void debugLogMessage()
    {
    }

    /// <summary>
    /// Copies the in-use motor's index, rider index and five levels into GameData; init and
    /// chooseMotor call this to sync.
    /// </summary>
    public static void setGameData()
    {
        GameData.motorIndex = usingMotor;
        GameData.bikerIndex = usingPerson;
        GameData.motorSpeedLevel = motorProperty[usingMotor, 0];
        GameData.motorAccLevel = motorProperty[usingMotor, 1];
        GameData.motorFixbleLevel = motorProperty[usingMotor, 2];
        GameData.stablityLevel = motorProperty[usingMotor, 3];
        GameData.retryCountLevel = motorProperty[usingMotor, 4];
    }

    /// <summary>
    /// Unlike chooseMotor, this does not check the havePerson bit before switching.
    /// </summary>
    public static void choosePerson(int index)
    {
        usingPerson = index;
        PlayerPrefs.SetInt(USING_PERSON, usingPerson);
        PlayerPrefs.Save();
        GameData.bikerIndex = usingPerson;


    }
    public static void getPerson(int index)
    {
        // Setting a bit is idempotent: getPerson(2) turns havePerson 1 into 5, and a second call
        // leaves it at 5.
        havePerson |= 1 << index;
        PlayerPrefs.SetInt(HAVE_PERSON, havePerson);
        PlayerPrefs.Save();
    }

    public static bool isMotorBuy(int index)
    {
        // Worked case: haveMotor 5 (binary 101) owns motors 0 and 2, so index 1 gives 0 and
        // returns false. C# masks int shift counts to 5 bits, so index 32 tests bit 0.
        int buyOrNot = haveMotor & (1 << index);


        if (buyOrNot == 0)
        {
            return false;
        }
        else
            return true;
    }

    public static void chooseMotor(int index)
    {
        // Only an owned motor is saved as usingMotor, after which setGameData refreshes every
        // GameData field it covers.
        if (isMotorBuy(index))
        {
            usingMotor = index;
            PlayerPrefs.SetInt(USING_MOTOR, usingMotor);
            PlayerPrefs.Save();
            setGameData();

        }
        else
        {
            // For an unowned pick, usingMotor and GameData.motorIndex stay as they are, and the
            // GameData levels are rewritten from the current motor.
            GameData.motorSpeedLevel = motorProperty[usingMotor, 0];
            GameData.motorAccLevel = motorProperty[usingMotor, 1];
            GameData.motorFixbleLevel = motorProperty[usingMotor, 2];
            GameData.stablityLevel = motorProperty[usingMotor, 3];
            GameData.retryCountLevel = motorProperty[usingMotor, 4];
        }

    }

    public static void getMotor(int index)
    {
        haveMotor |= 1 << index;
        PlayerPrefs.SetInt(HAVE_MOTOR, haveMotor);
        PlayerPrefs.Save();
    }

    public static void levelMotor(int motorIndex, int propertyIndex,int levelUpCount)
    {
        // Adds with no cap, and a negative levelUpCount lowers the level. GameData is refreshed
        // only when the changed motor is the one in use.
        motorProperty[motorIndex, propertyIndex] += levelUpCount;
        PlayerPrefs.SetInt(MOTOR_PROPERTY[motorIndex, propertyIndex], motorProperty[motorIndex, propertyIndex]);
        PlayerPrefs.Save();
        if (motorIndex == usingMotor)
        {
            GameData.motorSpeedLevel = motorProperty[usingMotor, 0];
            GameData.motorAccLevel = motorProperty[usingMotor, 1];
            GameData.motorFixbleLevel = motorProperty[usingMotor, 2];
            GameData.stablityLevel = motorProperty[usingMotor, 3];
            GameData.retryCountLevel = motorProperty[usingMotor, 4];
        }
    }

    public static void unlockBigMap(int bigMapIndex)
    {
        // Only the first unlock sets the small-map mask, replacing it with Func.getBitMask(5).
        // Unlocking again keeps existing progress but still rewrites both keys.
        if ((bigMapPassed & (1 << bigMapIndex)) == 0)
        {
            smallMapPassed[bigMapIndex] = Func.getBitMask(5);
        }
        bigMapPassed |= 1 << bigMapIndex;
        PlayerPrefs.SetInt(SMALL_MAP_PASSED[bigMapIndex], smallMapPassed[bigMapIndex]);
        PlayerPrefs.SetInt(BIG_MAP_PASSED, bigMapPassed);
        PlayerPrefs.Save();



    }

    /// <summary>
    /// Returns the highest set index among the first BIG_MAP_COUNT bits: bigMapPassed 0b1011 gives
    /// 3. It returns 0 when no bit is set.
    /// </summary>
    public static int getBigMapMax()
    {
        int maxMapIndex = 0;

        for (int i = 0; i < AdjustData.BIG_MAP_COUNT; i++)
        {
            if ((bigMapPassed & (1 << i)) != 0)
            {
                maxMapIndex = i;
            }
        }

        return maxMapIndex;

    }

    public static bool checkBigMapCanPlay(int bigMapIndex)
    {
        // Index 0 is playable on a fresh save because bigMapPassed defaults to 1.
        if ((bigMapPassed & (1 << bigMapIndex)) == 0)
        {

            return false;

        }
        return true;

    }




    public static void unlockSmallMap(int bigMapIndex, int smallMapIndex)
    {
        // Opens the five small maps after smallMapIndex, so index 3 sets bits 4–8. Bits past
        // SMALL_MAP_COUNT can be set too, as index 12 sets 13–17, and i % 32 wraps at 32.
        for (int i = smallMapIndex + 1; i < smallMapIndex + 1 + 5; i++)
        {
            smallMapPassed[bigMapIndex] |= 1 << (i % 32);
        }
        PlayerPrefs.SetInt(SMALL_MAP_PASSED[bigMapIndex], smallMapPassed[bigMapIndex]);
        PlayerPrefs.Save();

    }

    public static bool checkSmallMapCanPlay(int bigMapIndex,int smallMapIndex)
    {
        // Reads bit smallMapIndex of that big map's mask; an index of 32 or more wraps under the
        // C# shift rule.
        if ((smallMapPassed[bigMapIndex] & (1 << smallMapIndex)) == 0)
        {
            return false;
        }
        return true;
    }

    public static void setSmallMapSituation(int bigMapIndex, int smallMapIndex, int situation)
    {
        // Overwrites with no comparison, unlike the best-time and best-count setters.
        smallMapSituation[bigMapIndex, smallMapIndex] = situation;

        PlayerPrefs.SetInt(SMALL_MAP_SITUATION[bigMapIndex, smallMapIndex], smallMapSituation[bigMapIndex, smallMapIndex]);
        PlayerPrefs.Save();
    }

    public static bool setSmallMapLessTime(int bigMapIndex,int smallMapIndex, float lessTime)
    {
        bool haveBrokenRecord = false;
        // A stored -1 or a larger time is replaced: with 42.5 stored, lessTime 40 gives 40 and
        // true, while 45 or an equal 42.5 keeps 42.5 and returns false. The key is written either
        // way.
        if (smallMapLessTime[bigMapIndex, smallMapIndex] == -1)
        {
            smallMapLessTime[bigMapIndex, smallMapIndex] = lessTime;
            haveBrokenRecord = true;
        }
        else if (smallMapLessTime[bigMapIndex, smallMapIndex] > lessTime)
        {
            smallMapLessTime[bigMapIndex, smallMapIndex] = lessTime;
            haveBrokenRecord = true;
        }
        PlayerPrefs.SetFloat(SMALL_MAP_LESS_TIME[bigMapIndex, smallMapIndex], smallMapLessTime[bigMapIndex, smallMapIndex]);
        PlayerPrefs.Save();
        return haveBrokenRecord;
    }

    public static bool setSmallMapLessCount(int bigMapIndex, int smallMapIndex, int count)
    {
        // Same rule as setSmallMapLessTime, but PlayerPrefs is written only when the record
        // changes.
        if (smallMapLessCount[bigMapIndex, smallMapIndex] == -1)
        {
            smallMapLessCount[bigMapIndex, smallMapIndex] = count;
            PlayerPrefs.SetInt(SMALL_MAP_LESS_COUNT[bigMapIndex, smallMapIndex], smallMapLessCount[bigMapIndex, smallMapIndex]);
            PlayerPrefs.Save();


            return true;
        }
        else if (smallMapLessCount[bigMapIndex, smallMapIndex] > count)
        {
            smallMapLessCount[bigMapIndex, smallMapIndex] = count;
            PlayerPrefs.SetInt(SMALL_MAP_LESS_COUNT[bigMapIndex, smallMapIndex], smallMapLessCount[bigMapIndex, smallMapIndex]);
            PlayerPrefs.Save();
            return true;
        }
        return false;
    }

    public static void saveStar()
    {
        // Persists whatever starCount holds; it does not change the count itself.
        PlayerPrefs.SetInt(STAR_COUNT, starCount);
        PlayerPrefs.Save();
    }

    public static void saveCoin()
    {
        PlayerPrefs.SetInt(COIN_COUNT, coinCount);
        PlayerPrefs.Save();
    }

    public static void resetSetting()
    {
        // Restores the defaults and then persists each one; saveIsUseGravity also sets
        // GameData.isGravity to false.
        music = 1;
        sounds = 1;
        isUseGravity = 0;
        saveSound();
        saveMusic();
        saveIsUseGravity();
    }

    public static void saveSound()
    {
        PlayerPrefs.SetInt(SOUNDS, sounds);
        PlayerPrefs.Save();
    }

    public static void saveIsUseGravity()
    {
        PlayerPrefs.SetInt(IS_USE_GRAVITY, isUseGravity);
        PlayerPrefs.Save();
        // Any non-zero value turns gravity on in GameData.
        if (isUseGravity == 0)
        {
            GameData.isGravity = false;
        }
        else
        {
            GameData.isGravity = true;
        }
    }

    public static void saveMusic()
    {
        PlayerPrefs.SetInt(MUSIC, music);
        PlayerPrefs.Save();
    }

    public static void saveLoadTime()
    {
        PlayerPrefs.SetString(LOADING_TIME, loadingTime);
        PlayerPrefs.Save();
    }

    public static void setGarageIsNew(int index)
    {
        garageIsNew = index;
        PlayerPrefs.SetInt(GARAGE_IS_NEW, garageIsNew);
        PlayerPrefs.Save();
    }
    public static void saveRemindBuyNewBike()
    {
        PlayerPrefs.SetInt(REMIND_BUY_NEW_BIKE, remindBuyNewBike);
        PlayerPrefs.Save();
    }

    public static void setRateAddCount()
    {
        rateAddCount += 1;
        // Clamped to 20, so repeated calls stop growing it.
        if (rateAddCount >= 20)
        {
            rateAddCount = 20;
        }
        PlayerPrefs.SetInt(RATE_ADD_COUNT, rateAddCount);
        PlayerPrefs.Save();
    }

    public static void saveRate()
    {
        isRate = 1;
        PlayerPrefs.SetInt(IS_RATE, isRate);
        PlayerPrefs.Save();
    }

    public static void setLoadingCount()
    {
        loadingCount += 1;
        // Clamped to 10 in the same way as rateAddCount.
        if (loadingCount >= 10)
        {
            loadingCount = 10;
        }
        PlayerPrefs.SetInt(LOADING_COUNT, loadingCount);
        PlayerPrefs.Save();
    }

    public static void setAddFree()
    {
        adFree = 1;
        PlayerPrefs.SetInt(ADFREE, adFree);
        PlayerPrefs.Save();
    }

    public static void setDailyLoadingCount()
    {
        dailyLoadingCount += 1;

        // Uses > rather than >=, but the stored ceiling is still 10.
        if (dailyLoadingCount > 10)
        {
            dailyLoadingCount = 10;
        }
        PlayerPrefs.SetInt(DAILY_LOADING_COUNT, dailyLoadingCount);
        PlayerPrefs.Save();
    }

    public static void setBounds(float bounds)
    {
        // The parameter shadows the static field, so the class name is needed to assign it.
        FileData.bounds = bounds;
        PlayerPrefs.SetFloat(BOUNDS, bounds);
        PlayerPrefs.Save();
    }

    public static void setRecord(int index)
    {
        // index must be 0–3, since LIMIT_RECORDM has four keys.
        limitRecormd[index] = 1;
        PlayerPrefs.SetInt(LIMIT_RECORDM[index], limitRecormd[index]);
        PlayerPrefs.Save();
    }
}
