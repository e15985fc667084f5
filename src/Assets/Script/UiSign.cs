/*
 * Defines integer event codes for UI buttons and controls, grouped by screen, each group in its
 * own block of numbers. In-game is 0–8, pause 10–15, level choice 20–24, result 30–37, common
 * 40–46, death 50–56, settings 60–67, main 70–76, garage 80–89 and loading 91–92. Later blocks run
 * up to teaching at 140–145, plus four directional codes from 10000. No two constants share a
 * value, so each code identifies one action, and new codes belong in a gap of their group's block.
 */
using UnityEngine;

public class UiSign {
    #region 游戏内UIsign
    //gui事件起始地址
    //场景内  cha
    //button1加速按钮
    public const int PLAY_GAME_UI_ACC = 0;
    //2Button刹车按钮
    public const int PLAY_GAME_UI_BRAKE = 1;
    //3Button上翘按钮
    public const int PLAY_GAME_UI_PITCHUP = 2;
    //4Button下沉按钮
    public const int PLAY_GAME_UI_PITCHDOWN = 3;
    //5Button抬升按钮
    public const int PLAY_GAME_UI_RAISE = 4;
    //6Button 重置按钮
    public const int PLAY_GAME_UI_RESET = 5;
    //7Button  氧气按钮
    public const int PLAY_GAME_UI_FLAME_PUSH = 6;
    /// <summary>
    /// Help and skip continue the in-game run at 7 and 8; 9 is unused before the pause block.
    /// </summary>
    public const int PLAY_GAME_UI_HELP = 7;
    public const int PLAY_GAME_UI_SKIP = 8;

    //暂停界面
    public const int PAUSE_UI_RESTART = 10;
    public const int PAUSE_UI_RESUME = 11;
    public const int PAUSE_UI_GIVEUP = 12;
    public const int PAUSE_UI_SETTING = 13;
    public const int PAUSE_UI_SKIPNO = 14;
    public const int PAUSE_UI_SKIPYES = 15;

    //结算界面
    public const int RESULT_UI_ACCOUNT_NEXT = 30;
    public const int RESULT_UI_LAST_NEXT = 31;
    public const int RESULT_UI_LAST_RETRY = 32;
    public const int RESULT_UI_LAST_MENU = 33;
    public const int RESULT_UI_ACCOUNT_LIST = 34;
    public const int RESULT_UI_TIPS = 35;
    public const int RESULT_UI_RATE_YES = 36;
    public const int RESULT_UI_RATE_NO = 37;


    //选择关卡界面
    public const int CHOOSE_LEVEL_PARENT = 20;
    public const int CHOOSE_LEVEL_NEXT = 21;
    public const int CHOOSE_LEVEL_BEFORE = 22;
    public const int CHOOSE_LEVEL_EXIT = 23;
    public const int CHOOSE_LEVEL_TIPS = 24;

    //所以界面通用发送
    public const int COMMON_UI_ADD_COIN = 40;
    public const int COMMON_UI_RESULT = 41;
    public const int COMMON_UI_DIE = 42;
    public const int COMMON_UI_MAIN = 43;
    public const int COMMON_UI_LEVEL = 44;
    public const int COMMON_UI_GARAGE = 45;
    public const int COMMON_UI_LOADING = 46;

    //死亡界面
    public const int DIE_CONTINUE = 50;
    public const int DIE_RETRY = 51;
    public const int DIE_MAIN = 52;
    public const int DIE_LISTEN = 53;
    public const int DIE_GARAGE = 54;
    public const int DIE_CHECK = 55;
    public const int DIE_NO = 56;


    //系统设置界面
    public const int SETTING_GRAVITY = 60;
    public const int SETTING_HANDLE = 61;
    public const int SETTING_MUSIC = 62;
    public const int SETTING_SOUND = 63;
    public const int SETTING_RESET = 64;
    public const int SETTING_BACK = 65;
    public const int SETTING_PEOPLE = 66;
    public const int SETTING_CREDIT_BACK = 67;

    //主界面
    public const int MAIN_QUICK_START = 70;
    public const int MAIN_CAREER = 71;
    public const int MAIN_GARAGE = 72;
    public const int MAIN_MORE_GAME = 73;
    public const int MAIN_SETTING = 74;
    public const int MAIN_RATE = 75;
    public const int MAIN_LIFT = 76;

    //车库界面
    public const int GARAGE_EXIT = 80;
    public const int GARAGE_NEXT = 81;
    public const int GARAGE_BEFORE = 82;
    public const int GARAGE_UPGRADE = 83;
    public const int GARAGE_OK_NEXT = 84;
    public const int GARAGE_BUY_MOTOR = 85;
    public const int GARAGE_MOTOR_BACK = 86;
    /// <summary>
    /// Only 90 is free between this value and LOADING_EXIT at 91, so a code counted upward from 89
    /// past 90 runs into the loading codes.
    /// </summary>
    public const int GARAGE_LEVEL_UP_BASE = 89;


    //加载界面
    public const int LOADING_EXIT = 91;
    public const int LOADING_NEXT = 92;

    //边框界面
    public const int BOUNDS_EXIT = 100;
    public const int BOUNDS_OK = 101;
    public const int BOUNDS_BACK = 102;

    //商店
    public const int STORE_EXIT = 110;
    /// <summary>
    /// Values 116 to 119 are free above this before LIMIT_EXIT at 120.
    /// </summary>
    public const int STORE_BASE = 115;

    //限制界面
    public const int LIMIT_EXIT = 120;
    public const int LIMIT_OK = 121;

    //退出界面
    public const int EXIT_EXIT = 130;
    public const int EXIT_YES = 131;
    public const int EXIT_NO = 132;
    public const int EXIT_MOREGAME = 133;

    //教学界面
    public const int TEACH_BACK = 140;
    public const int TEACH_CHOOSE_MODE_OK = 141;
    public const int TEACH_GRAVITY = 142;
    public const int TEACH_BUTTON = 143;
    public const int TEACH_NOTIR_TIPS = 144;
    public const int TEACH_POINT = 145;
    //场景内cha control
    public const int RIGHT = 10000;
    public const int LEFT = 10001;
    public const int UP = 10002;
    public const int DOWN = 10003;
    #endregion
}
