/*
 * Holds references to the level's controllers, UI scripts and audio, so components reach each
 * other through one object; it has no logic of its own. The fields must be assigned before use.
 * For example, CT_Pause and CT_Result call through ct_mission, ct_game, pauseDisplayUI and
 * myAudio.
 */
using UnityEngine;

public class Controler : MonoBehaviour {

    // control
    public Curve curve; // 记录每帧的 方位和角度 输出摩托车
    public FollowMotor followMotor; // 设置摩托车的角度
    // control object
    public CT_Game ct_game;
    public CT_Biker ct_biker;
    public CT_Motor ct_motor;
    public CT_MotorCheck ct_motorCheck;
    public CT_Start ct_start;
    public CT_End ct_end;
    public CT_Result ct_result;
    public CT_Pause ct_pause;
    public CT_CheckPoint ct_checkPoint;
    public CT_Coin ct_coin;
    public CT_BikerAnimation ct_bikerAnimation;
    public CT_LightMapping ct_lightMapping;
    public CT_Particle ct_particle;
    public CT_Mission ct_mission;
    public CT_Acceleration ct_acceleration;
    public CT_Audio ct_audio;
    public CT_GetReady ct_getReady;
    public CT_Material ct_material;
    // others
    public ConvertColider converCollider;
    // ui
    public GamingDisplayUI gamingDisplayUI;
    public GamingClickUI gamingClickUI;
    public ResultDisplayUI resultDisplayUI;
    public ResultClickUI resultClickUI;
    /// <summary>
    /// Typed as PauseClickUI. CT_Pause uses it for the pause menu, the gray overlay and the skip
    /// object.
    /// </summary>
    public PauseClickUI pauseDisplayUI;
    public DieClickUI dieClickUI;
    public SettingClickUI settingClickUI;
    public LoadingUI loadingUI;
    public TeachUI teachUI;
    public HelpUI helpUI;
    //其他
    public Audio myAudio;
}
