/*
 * Gathers the game's fixed names and numbers in one class: marker strings for scene objects,
 * resource and folder paths, rider animation names, timing values, map identifiers, text
 * separators and small sets of ints. Its only behaviour is init, which computes screenScale once
 * from the current screen size against an 800 by 480 reference. The map identifiers CITY to SNOW
 * are compared by Fog.init and serve as the row index of MapCastLightMap.castArray.
 * GameData.isRestartScene is tested against NO_SCENE to RESET_SCENE in SceneLight.init.
 */
using UnityEngine;
public class GlobalDefine  {

    //分解场景时用到的
    public const string MESH_COLLIDER = "_meshCollider";
    /// <summary>
    /// Each of these markers starts with an underscore, which sets them apart from the plain names
    /// further down.
    /// </summary>
    public const string SPHERE_COLLIDER = "_sphereCollider";
    public const string BOX_COLLIDER = "_boxCollider";
    public const string CAP_COLLIDER = "_capCollider";
    public const string MARSH_TRIGGER = "_marshTrigger";
    public const string UN_BAKE = "_unBake";
    //桌面屏幕大小X,Y方向拉伸系数
    public static Vector2 screenScale = Vector2.zero;
    public static void init() {
        // A non-zero value means the scale was already computed, so later calls keep it even if
        // the screen size changes.
        if (screenScale != Vector2.zero) return;
        // Dividing by 800f and 480f keeps the division in floating point; a 1280 by 720 screen
        // gives (1.6, 1.5).
        screenScale.x = Screen.width / 800f;
        screenScale.y = Screen.height / 480f;
    }
    //场景尺寸，顶点，尾点，金币信息，蒙皮尺寸
    public const string BOUNDS = "bounds";
    //开始点
    public const string START = "start";
    //结束点
    public const string END = "end";
    //金币
    public const string COIN = "coin";
    public const string BUILD_COMMON = "_build_common";
    //地面粒子
    public const string GROUND = "dimian";
    //天空粒子
    public const string SKY = "tiankong";
    //冰面粒子
    public const string ICE = "bingmian";
    //房子烟囱烟雾粒子
    public const string HOUSE_SMOKE = "houseSmoke";
    //检查点
    public const string CHECK_POINT = "sign";
    //制动教学
    public const string BRAKE_TEACH = "brakeTrigger";
    //翻转教学
    public const string TITL_TEACH = "titlTrigger";
    //氮气翻转教学
    public const string NITRO_TEACH = "notirTrigger";
    //把手教学
    public const string HANDLE_TEACH = "handleTrigger";
    //风车
    public const string FENG_CHE = "fengche";
    //电梯
    public const string DIAN_TI = "dianti";
    //风
    public const string WIND = "wind";
    /// <summary>
    /// The leading minus or plus sign is part of each marker, so the two start markers and the two
    /// end markers differ only in that first character.
    /// </summary>
    public const string NE_WIND_START = "-windStart";
    public const string NE_WIND_END = "-windEnd";
    public const string FORWARD_WIND_START = "+windStart";
    public const string FORWARD_WIND_END = "+windEnd";
    public const string UN_MESH = "unMesh";

    //城市地图
    public const string JZX_H = "jzx-h";
    public const string JZX_C = "jzx-c";
    public const string JZX_Z = "jzx-z";
    public const string JZX_L = "jzx-l";
    public const string HB_B = "hb-b";
    public const string HB_C = "hb-c";
    public const string HB_D = "hb-d";
    public const string HB_E = "hb-e";
    public const string XZ_B = "xz-b";
    public const string XZ_D = "xz-d";
    public const string TB_E = "tb-e";
    public const string TB_F = "tb-f";
    public const string TT_A = "tt-a";
    public const string TT_B = "tt-b";
    public const string TT_C = "tt-c";
    public const string TT_D = "tt-d";
    public const string TT_E = "tt-e";
    public const string TT_F = "tt-f";
    public const string TT_G = "tt-g";
    public const string TT_I = "tt-i";
    public const string MT_A = "mt-a";
    public const string MT_B = "mt-b";
    public const string MT_C = "mt-c";
    public const string JZX_A = "jzx-a";
    
    //森林
    public const string GT_A = "gt-a";
    public const string GT_B = "gt-b";
    public const string GT_C = "gt-c";
    public const string GT_D = "gt-d";
    public const string GT_E = "gt-e";
    public const string GT_F = "gt-f";
    public const string GT_G = "gt-g";
    public const string W_A = "w-a";
    public const string W_B = "w-b";
    public const string W_C = "w-c";
    public const string W_D = "w-d";
    public const string W_E = "w-e";
    public const string W_F = "w-f";
    public const string W_G = "w-g";
    public const string W_H = "w-h";
    public const string W_I = "w-i";
    public const string HB_A = "hb-a";
    public const string XZ_A = "xz-a";
    public const string XZ_C = "xz-c";
    public const string XZ_E = "xz-e";
    public const string FS_A = "fs-a";
    public const string FS_B = "fs-b";
    public const string FS_C = "fs-c";
    public const string TB_A = "tb-a";
    public const string TB_B = "tb-b";
    public const string TB_C = "tb-c";
    public const string TB_D = "tb-d";
    public const string TB_G = "tb-g";
    public const string TB_H = "tb-h";
    public const string CAR_A = "car-a";
    public const string CAR_B = "car-b";
    public const string DS_A = "ds-a";
    public const string DS_B = "ds-b";
    public const string TT_H = "tt-h";
    public const string TT_J = "tt-j";
    public const string TT_K = "tt-k";
    
    //沙漠
    public const string SJT_A = "sjt-a";
    public const string SJT_B = "sjt-b";
    public const string SJT_C = "sjt-c";
    public const string SJT_D = "sjt-d";
    public const string SJT_E = "sjt-e";
    public const string SN_A = "sn-a";
    public const string SN_B = "sn-b";
    public const string SN_C = "sn-c";
    public const string TQ_A = "tq-a";
    public const string TQ_B = "tq-b";
    public const string TQ_C = "tq-c";
    public const string TQ_D = "tq-d";
    public const string LT_A = "lt-a";
    public const string LT_B = "lt-b";
    public const string YT_A = "yt-a";
    public const string YT_B = "yt-b";

    /// <summary>
    /// These cf- names carry group codes without the inner hyphen, e.g. cf-gtb beside gt-b and
    /// cf-sjta beside sjt-a.
    /// </summary>
    public const string CF_HQ = "cf-hq";
    public const string CF_ZD = "cf-zd";
    public const string CF_JZX = "cf-jzx";
    public const string CF_JZXB = "cf-jzxb";
    public const string CF_SJTA = "cf-sjta";
    public const string CF_SJTB = "cf-sjtb";
    public const string CF_SJTC = "cf-sjtc";
    public const string CF_DSB = "cf-dsb";
    public const string CF_DSBB = "cf-dsbb";
    public const string CF_TBB = "cf-tbb";
    public const string CF_TBC = "cf-tbc";
    public const string CF_TBCA = "cf-tbca";
    public const string CF_TBD = "cf-tbd";
    public const string CF_GTB = "cf-gtb";
    public const string CF_GTD = "cf-gtd";
    public const string CF_GTDA = "cf-gtda";
    public const string CF_GTE = "cf-gte";
    public const string CF_GTEA = "cf-gtea";
    public const string CF_GTF = "cf-gtf";
    public const string CF_GTG = "cf-gtg";
    public const string CF_HBE = "cf-hbe";
    public const string CF_YTA = "cf-yta";
    public const string CF_YTB = "cf-ytb";
    public const string CF_TBE = "cf-tbe";
    public const string CF_TTB = "cf-ttb";
    public const string CF_TTD = "cf-ttd";
    public const string CF_TTF = "cf-ttf";
    public const string CF_TGB = "cf-tgb";
    public const string CF_SNC = "cf-snc";
    public const string CF_FSAB = "cf-fsab";
    public const string CF_SNTT = "cf-sntt";
    public const string CF_SJTCD = "cf-sjtcd";
    public const string CF_TQA = "cf-tqa";
    public const string CF_XZA = "cf-xza";
    public const string CF_XZB = "cf-xzb";
    public const string CF_XZE = "cf-xze";
    public const string CF_DLMB = "cf-dlmb";
    public const string CF_SJTZ = "cf-sjtz";
    public const string CF_HBA = "cf-hba";
    public const string CF_HQA = "cf-hqa";
    public const string CF_YH = "cf-yh";
    public const string CF_GTAA = "cf-gtaa";
    public const string CF_GTAB = "cf-gtab";

    //分解场景生成的预制，文件夹名称
    public const string STORAGE = "cunchudian";
    public const string COMMON = "common";
    public const string TERRAIN = "terrain";
    public const string SIGN = "motor";
    public const string ORG = "org";
    //桌面每帧暂停时间
    public const float PAUSE_TIME = 0.001f;
    /// <summary>
    /// These three paths are relative and have no extension. The Assets/Resources/... folder paths
    /// below are full project paths that end in a slash, so file names can be appended to them
    /// directly.
    /// </summary>
    public const string LOAD_BIKER_PATH = "Biker/biker";
    public const string LOAD_MOTOR_PATH = "Motor/motor";
    public const string LOAD_MOTOR_PROPERTY_PATH = "Motor/data/motorProperty";
    //读取骑手动作文件夹
    public const string ANIMATION_TXT_PATH = "Assets/Resources/Biker/CurveData/";
    public const string ANIMATION_DATA_TXT_PATH = "Assets/Resources/Biker/AnimationData/";
    /// <summary>
    /// FOLDER_DECOMPOSE_ROOT is the common prefix of the three DecomposeScene folder constants
    /// below, but those spell the prefix out in full rather than building on it.
    /// </summary>
    public const string FOLDER_DECOMPOSE_ROOT = "Assets/Resources/Scene/DecomposeScene/";
    public const string FOLDER_COMPOSE_ROOT = "Assets/Resources/Scene/ComposeScene/";
    public const string FOLDER_COMPOSE_PREFAB = "Assets/Resources/Scene/ComposeScene/prefabs/";
    public const string FOLDER_DECOMPOSE_PREFAB_DAOJU = "Assets/Resources/Scene/DecomposeScene/prefabs/daoju/";
    public const string FOLDER_DECOMPOSE_PREFAB_SCENE = "Assets/Resources/Scene/DecomposeScene/prefabs/scene/";
    public const string FOLDER_DECOMPOSE_TXT = "Assets/Resources/Scene/DecomposeScene/txt/";
    //骨架顶点
    public const string BASE_JOINT = "Bip01";
    //骨架动画
    public const string NORMAL = "normal";
    public const string STAND = "stand";
    public const string SQUAT_HIGH = "squat_high";
    public const string SQUAT_LOW = "squat_low";
    public const string GROUND_FORERAKE = "ground_forerake";
    public const string AIR_FORERAKE = "air_forerake";
    public const string GROUND_BACK = "ground_back";
    public const string AIR_BACK = "air_back";
    public const string GROUND_FORERAKE_RESUME = "ground_forerake_resume";
    public const string AIR_FORERAKE_RESUME = "air_forerake_resume";
    public const string GROUND_BACK_RESUME = "ground_back_resume";
    public const string AIR_BACK_RESUME = "air_back_resume";
    /// <summary>
    /// The string values of these four spell foreake, so code comparing against animation names
    /// should use the constants instead of retyping them.
    /// </summary>
    public const string AIR_BACK_TO_FORERAKE = "air_back_to_foreake";
    public const string AIR_FORERAKE_TO_BACK = "air_foreake_to_back";
    public const string GROUND_BACK_TO_FORERAKE = "ground_back_to_foreake";
    public const string GROUND_FORERAKE_TO_BACK = "ground_foreake_to_back";
    //每帧时间
    public const float FRAME_TIME = 0.033333335f;
    //动画速度
    public const float TIMES = 2f;
    //动画缓冲时间
    public const float ACC_TIME = 0.1f;


    //离地状态
    public const int UN_COMPLETE = 0;
    public const int ALREADY_COMPLETE = 1;
    public const int JUST_COMPLETE = 2;


    //地图场景
    public const int SNOW = 3;
    public const int DESERT = 2;
    public const int FOREST = 1;
    public const int CITY = 0;

    //动作总数
    public const int FRAME_ALL=240;


    /// <summary>
    /// Each single-character string here has a char-array twin below for use with string.Split,
    /// e.g. ':' with Seperator_Data_Array. The comma, underscore and newline arrays have no string
    /// constant.
    /// </summary>
    public const string SEPERATOR_DATA = ":";
    public const string SEPERATOR_PART = ";";
    public const string SEPERATOR_PARA = "|";
    public const string SEPERATOR_DOR = "^";
    /// <summary>
    /// The arrays are public, static and mutable, so changing an element affects every caller that
    /// splits with it.
    /// </summary>
    public static char[] Seperator_Douhao_Array = {','};
    public static char[] Seperator_Data_Array = { ':' };
    public static char[] Seperator_Part_Array = { ';' };
    public static char[] Seperator_Para_Array = { '|' };
    public static char[] Seperator_Dor_Array = { '^' };
    public static char[] Seperator_Across_Array = { '_' };
    public static char[] Seperator_line_Array = { '\n' };

    //最大最小
    public const int MAX = 0;
    public const int MIN = 1;
    public const int MIDDLE = 2;
    //重置场景
    public const int NO_SCENE = 0;
    public const int OWN_SCENE = 1;
    public const int BASE_SCENE = 2;
    public const int RESET_SCENE = 3;
}
