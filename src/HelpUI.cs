/*
 * Runs a paused help overlay during play. startHelp freezes the game with Time.timeScale 0 and
 * places highlight circles over the gamingClickUI controls. It also places arrows and labels over
 * one uncollected coin and the first checkpoint on the road strip built by gamingDisplayUI.
 * endHelp undoes this, restores time scale 1 and runs from the back-button tap or from Escape
 * through Update. The isTeach flag makes repeated calls to either method do nothing.
 */
using UnityEngine;

public class HelpUI : BaseUILogic
{
    public GUITexture stop;
    public ClickButton stopButton;

    public Controler controler;

    public GUITexture accCircle;
    public GUITexture brakeCircle;
    public GUITexture pitchDownCircle;
    public GUITexture pitchUpCircle;
    public GUITexture raiseCircle;

    public GameObject gravityObj;
    public GameObject circleObj;
    public GameObject coinObj;
    public GameObject buttonClickObj;

    public GameObject coinArrow;
    public GameObject checkPointArrow;
    public GUIText coinText;
    public GUIText checkPointText;
    public GUITexture coinCircle;
    public GUITexture checkpointCircle;    

    public Camera modelUiCamera;

    private bool isTeach = false;

    public float startInvokeTime = 0.0f;
    public bool invokeFlag = false;

    void Start()
    {
        init();
    }

    public override void findTransform()
    {
        // Attaches a ClickButton to the stop texture; commonTapButton checks its TEACH_BACK sign
        // to end help.
        stopButton = stop.gameObject.AddComponent<ClickButton>();
        stopButton.sign = UiSign.TEACH_BACK;
        commonSmallButtonSet(stopButton);

    }

    public void commonSmallButtonSet(ClickButton clickButton)
    {
        commonCubeButtonAnimationSet(clickButton);
        commonClickButtonDelegateSet(clickButton);
    }

    void Update()
    {
        if (isTeach)
        {
            // Escape hides the button and starts a real-time countdown; endHelp runs once more
            // than 0.1 s has passed.
            if (Input.GetKeyDown(KeyCode.Escape) && stopButton.gameObject.active)
            {
                stopButton.gameObject.active = false;
                invokeFlag = true;
                startInvokeTime = Time.realtimeSinceStartup;
            }
            // Real time is used because Time.timeScale is 0 while help is open, so scaled time
            // would not advance.
            if (Time.realtimeSinceStartup - startInvokeTime > 0.1f && invokeFlag)
            {
                endHelp();
                invokeFlag = false;
            }
        }
    }

    public void startHelp()
    {
        if (isTeach)
        {
            return;
        }
        isTeach = true;

        Time.timeScale = 0.0f;

        stop.gameObject.active = true;

        // Gravity mode hides the pitch circles and places only the acc, brake and raise circles;
        // the other mode also shows buttonClickObj and places all five.
        if (GameData.isGravity)
        {
            gravityObj.SetActiveRecursively(true);
            circleObj.SetActiveRecursively(true);
            coinObj.SetActiveRecursively(true);

            pitchUpCircle.gameObject.active = false;
            pitchDownCircle.gameObject.active = false;
            accCircle.transform.position = controler.gamingClickUI.accButton.transform.position;
            brakeCircle.transform.position = controler.gamingClickUI.brakeButton.transform.position;
            raiseCircle.transform.position = controler.gamingClickUI.raiseButton.transform.position;
        }
        else
        {
            buttonClickObj.SetActiveRecursively(true);
            coinObj.SetActiveRecursively(true);
            circleObj.SetActiveRecursively(true);
            accCircle.transform.position = controler.gamingClickUI.accButton.transform.position;
            brakeCircle.transform.position = controler.gamingClickUI.brakeButton.transform.position;
            pitchDownCircle.transform.position = controler.gamingClickUI.pitchDownButton.transform.position;
            pitchUpCircle.transform.position = controler.gamingClickUI.pitchUpButton.transform.position;
            raiseCircle.transform.position = controler.gamingClickUI.raiseButton.transform.position;
        }

        bool isFind = false;
        // Scans from the last coin backwards and points at the first uncollected one it finds,
        // which is the highest index. Circle and text use modelUiCamera viewport coordinates while
        // the arrow stays in world space, and gamingDisplayUI.coin must already be built.
        for (int i = GamingStorageData.pickUpCoin.Count - 1; i > -1; i--)
        {
            if (!GamingStorageData.pickUpCoin[i])
            {
                coinArrow.gameObject.transform.position = controler.gamingDisplayUI.coin[i].transform.position - new Vector3(6.4f, 8.2f, 6.0f);
                coinCircle.gameObject.transform.position = modelUiCamera.WorldToViewportPoint(controler.gamingDisplayUI.coin[i].transform.position) + new Vector3(0.0f, 0.025f, 0.0f);
                coinText.gameObject.transform.position = modelUiCamera.WorldToViewportPoint(controler.gamingDisplayUI.coin[i].transform.position) - new Vector3(0.06f, 0.12f, 0.0f);
                isFind = true;
                break;
            }
        }
        if (!isFind)
        {
            coinArrow.gameObject.active = false;
            coinCircle.gameObject.active = false;
            coinText.gameObject.active = false;
        }

        // Slot 1 is the first slot after the start marker, so the road needs at least two
        // checkpoint slots.
        checkPointArrow.gameObject.transform.position = controler.gamingDisplayUI.checkPoint[1].transform.position - new Vector3(6.4f, 8.2f, 8.0f);
        checkpointCircle.gameObject.transform.position = modelUiCamera.WorldToViewportPoint(controler.gamingDisplayUI.checkPoint[1].transform.position) + new Vector3(0.0f, 0.01f, 0.0f);
        checkPointText.gameObject.transform.position = modelUiCamera.WorldToViewportPoint(controler.gamingDisplayUI.checkPoint[1].transform.position) - new Vector3(0.06f, 0.12f, 0.0f);
    }

    public void endHelp()
    {
        if (!isTeach)
        {
            return;
        }
        invokeFlag = false;
        isTeach = false;

        // Restores normal time scale, and the last step tells gamingClickUI the help has finished.
        Time.timeScale = 1.0f;

        buttonClickObj.SetActiveRecursively(false);
        gravityObj.SetActiveRecursively(false);
        circleObj.SetActiveRecursively(false);
        coinObj.SetActiveRecursively(false);


        stop.gameObject.active = false;

        controler.gamingClickUI.isTeach = false;
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        // Plays the press animation unless it is already playing, and always reports the touch as
        // handled.
        if (!obj.animation.IsPlaying(obj.pressAnimationStr))
        {
            obj.animation.Play(obj.pressAnimationStr);
        }
        return true;
    }

    public override void commonTapButton(BaseButton obj)
    {
        if (obj.sign == UiSign.TEACH_BACK)
        {
            endHelp();
        }
    }

    public override void commonLeaveButton(BaseButton obj)
    {

    }

    public override void commonDragButton(BaseButton obj)
    {

    }
}
