/*
 * Drives the in-race heads-up display: level banner, elapsed time, lives, air time, flip counts,
 * task list, the flame gauge and a miniature road strip with checkpoint, coin and rider markers. A
 * level starts with reset, which clones the first old checkpoint and coin as templates and
 * destroys the old markers. Then displayRoadMessage builds new markers from those templates along
 * the strip and destroys the templates. Later calls update the HUD from GamingStorageData and the
 * Controler. unDisplayUI and diplayUI hide and restore the HUD, and isUnDisplayState keeps the
 * flame plane hidden while it is hidden.
 */
using UnityEngine;

public class GamingDisplayUI : MonoBehaviour
{
    public Controler controler;
    /// <summary>
    /// Set by unDisplayUI and cleared by reset, diplayUI and teachDisplayUI; while true,
    /// displayFlamePush keeps the flame plane hidden.
    /// </summary>
    public bool isUnDisplayState = false;

    public GUIText retryCount;
    public GUITexture retryCountSign;

    public GUIText spendAllTime;

    public GUIText extraSpendTime;

    public GUIText inAirTime;
    public GUITexture inAirTimeSign;

    public GUIText rotateCount;
    public GUITexture[] rotateCountSign = new GUITexture[2];

    public GUIText levelCount;

    public GUIText reachPointTips;
    public GUITexture reachPointTipsSign;

    public GUITexture[] taskList = new GUITexture[3];
    public GUIText[] taskDestribeList = new GUIText[3];
    public Texture[] taskSignPic = new Texture[2];

    public GameObject flameFullBackground;
    public GameObject flamePushBackground;
    public GameObject shakeBackground;
    public GameObject flamePlane;
    public Mesh flamePlameMesh;
    public Vector2[] flamePlaneMeshUV;
    public GUITexture flameClickBackground;
    public GUITexture dieGray;


    public GameObject RoadAllObj;
    public GameObject checkPointBase;
    public GameObject[] checkPoint;
    public GameObject coinBase;
    public GameObject[] coin;
    public GUITexture biker;
    public Transform startTran;
    public Transform endTran;

    /// <summary>
    /// Horizontal viewport bounds of the road strip; level z positions are mapped linearly so the
    /// level start lands on the first bound and the level end on the second.
    /// </summary>
    private float roadStartPositionZ = 0.3812499f;
    private float roadEndPositionZ = 0.7562498f;

    /// <summary>
    /// Last gauge fraction drawn; displayFlamePush skips rebuilding the mesh UVs when the new
    /// fraction equals it.
    /// </summary>
    public float oldFlamePushPercent = 0.0f;
    /// <summary>
    /// Smallest share of the flame texture and plane length that is shown, so a nonzero push never
    /// draws a zero-length gauge.
    /// </summary>
    public float flameMin = 0.24f;
    public float flamePlaneStartScale = 76.0f;

    public Material[] checkPointIsReachSign = new Material[2];

    /// <summary>
    /// Whole seconds last written to spendAllTime. It starts at -1, so a displaySpendTime call at
    /// time 0 before any reset still writes text.
    /// </summary>
    private int timeCount = -1;

    public void init()
    {
        shakeBackground.gameObject.active = false;
        inAirTime.gameObject.active = false;
        inAirTimeSign.gameObject.active = false;
        rotateCount.gameObject.active = false;
        rotateCountSign[0].gameObject.active = false;
        rotateCountSign[1].gameObject.active = false;
        dieGray.gameObject.active = false;
        flameFullBackground.active = false;

        if (GamingStorageData.isStartPlay)
        {
            levelCount.gameObject.active = true;
            if (GameData.isTeach)
            {
                levelCount.text = "Teach Mode";
            }
            else
            {
                // Level number counts across maps from 1: with SMALL_MAP_COUNT 5, bigMapIndex 1
                // and smallMapIndex 2 it shows Level 8.
                levelCount.text = "Level : " + ((GameData.bigMapIndex * AdjustData.SMALL_MAP_COUNT) + GameData.smallMapIndex + 1);
            }
            levelCount.gameObject.animation.Play("levelDisplay");
        }
        

        spendAllTime.gameObject.active = true;
        flamePushBackground.gameObject.active = true;
        flamePlane.gameObject.active = true;

        // Reactivates every child of the road strip, which also reshows coins hidden by
        // pickUpCoin.
        RoadAllObj.gameObject.SetActiveRecursively(true);

        retryCount.gameObject.active = true;
        retryCountSign.gameObject.active = true;
    }

    public void reset()
    {
        spendAllTime.text = "00:00";
        if (coin.Length != 0)
        {
            // The first existing coin is cloned as the template for the next road and enlarged on
            // x and z; with no coins the previous template reference is kept.
            coinBase = (GameObject)Instantiate(coin[0]);
            coinBase.transform.localScale = new Vector3(9.0f, 1.0f, 9.0f);
        }
        // checkPoint must be non-empty here because its first element is the template.
        checkPointBase = (GameObject)Instantiate(checkPoint[0]);
        // Old markers are destroyed only after the templates have been cloned from them.
        for (int i = 0; i < checkPoint.Length; i++)
        {
            DestroyImmediate(checkPoint[i]);
        }
        for (int i = 0; i < coin.Length; i++)
        {
            DestroyImmediate(coin[i]);
        }

        isUnDisplayState = false;

        timeCount = 0;
    }

    public void displayRoadMessage(Transform startTran, Transform[] checkPointTran, Transform[] coinTran, Transform endTran)
    {
        init();

        this.startTran = startTran;
        this.endTran = endTran;

        // Two extra slots: index 0 is the start marker and the last index is the end marker, so
        // checkpoint k of the level sits in slot k+1.
        checkPoint = new GameObject[checkPointTran.Length + 2];
        for (int i = 0; i < checkPointTran.Length + 2; i++)
        {
            checkPoint[i] = (GameObject)Instantiate(checkPointBase);

            float scenePositionZ = 0.0f;
            if (i == 0)
            {
                scenePositionZ = roadStartPositionZ;
            }
            else if (i == checkPointTran.Length + 1)
            {
                scenePositionZ = roadEndPositionZ;
            }
            else
            {
                // Fraction of the way from end back to start, scaled onto the strip: with start z
                // 0, end z 100 and checkpoint z 50 it gives 0.7562498 - 0.5 × 0.3749999 ≈ 0.569.
                scenePositionZ = roadEndPositionZ - (endTran.position.z - checkPointTran[i - 1].position.z) / (endTran.position.z - startTran.position.z) * (roadEndPositionZ - roadStartPositionZ);

            }
            // The mapped value is the viewport x, the height is fixed, and the z of 10 in
            // ViewportToWorldPoint is the distance in front of guiModelCamera.
            checkPoint[i].transform.position = controler.followMotor.guiModelCamera.ViewportToWorldPoint(new Vector3(scenePositionZ, 0.9169999f, 0.0f) + new Vector3(0.0055f, 0.001f, 10.0f));
            checkPoint[i].transform.parent = RoadAllObj.transform;
        }
        // Marks every slot up to the stored checkpoint, shifted by one for the start slot, without
        // showing the banner.
        reachCheckPoint(GamingStorageData.checkPointMaxIndex + 1, false);
        coin = new GameObject[coinTran.Length];
        for (int i = 0; i < coinTran.Length; i++)
        {
            coin[i] = (GameObject)Instantiate(coinBase);

            float scenePositionZ = roadEndPositionZ - (endTran.position.z - coinTran[i].position.z) / (endTran.position.z - startTran.position.z) * (roadEndPositionZ - roadStartPositionZ);
            coin[i].transform.position = controler.followMotor.guiModelCamera.ViewportToWorldPoint(new Vector3(scenePositionZ, 0.9023299f, 0.0f) + new Vector3(0.0135f, 0.001f, 12.0f));
            coin[i].transform.parent = RoadAllObj.transform;

            // Coins collected before a restart are hidden at once, without animation.
            if (checkPickupCoin(GamingStorageData.checkPointPickUpCoin, i))
            {
                pickUpCoin(i, false);
            }
        }
        // The templates are destroyed here, so reset must run again before the next
        // displayRoadMessage.
        DestroyImmediate(coinBase);
        DestroyImmediate(checkPointBase);


        flamePlane.transform.position = controler.followMotor.guiModelCamera.ViewportToWorldPoint(new Vector3(0.9586999f, 0.32f, 10.0f));
        flamePlameMesh = flamePlane.GetComponent<MeshFilter>().mesh;

        // The UV buffer is sized to the mesh's vertex count; displayFlamePush writes its first
        // four entries, so the mesh needs at least four vertices.
        flamePlaneMeshUV = new Vector2[flamePlameMesh.vertices.Length];

    }

    public void initUIOnce()
    {
        // Lives shown are the motor's retry allowance minus the retries already used.
        displayLifves(controler.ct_motor.myMotor.retryCount - GamingStorageData.retryCount);
    }

    public void initUI()
    {
        displaySpendTime(Time.time - GamingStorageData.startTime);
        displayFlamePush(GamingStorageData.flamePushTime);
        displayBikerLocation(controler.ct_biker.myBiker.root.position);
    }

    /// <summary>
    /// Colors slots 0 through index with the reached material and the rest with the unreached one,
    /// then plays the reach animation on slot index, which must be below checkPoint.Length. With
    /// isTips the reach banner plays too. In teach mode, before the tutorial records the reach
    /// point, any index except the start hides the air-time, flip and banner labels.
    /// </summary>
    public void reachCheckPoint(int index, bool isTips)
    {

        for (int i = 0; i < index + 1; i++)
        {
            checkPoint[i].renderer.sharedMaterial = checkPointIsReachSign[1];
        }
        for (int i = index + 1; i < checkPoint.Length; i++)
        {
            checkPoint[i].renderer.sharedMaterial = checkPointIsReachSign[0];
        }
        checkPoint[index].animation.Play("ReachCheckpoint");

        if (isTips)
        {
            reachPointTips.gameObject.active = true;
            reachPointTips.animation.Play("reachCheckPointDisplay");
            reachPointTipsSign.gameObject.active = true;
            reachPointTipsSign.animation.Play("reachCheckPointSignDisplay");
        }
        if (GameData.isTeach)
        {
            if (!controler.teachUI.isReachPoint)
            {
                if (index != 0)
                {
                    inAirTime.gameObject.active = false;
                    inAirTimeSign.gameObject.active = false;
                    rotateCount.gameObject.active = false;
                    rotateCountSign[0].gameObject.active = false;
                    rotateCountSign[1].gameObject.active = false;
                    reachPointTips.gameObject.active = false;
                    reachPointTipsSign.gameObject.active = false;
                }
            }
        }
    }

    /// <summary>
    /// Hides the marker for coin index. The marker comes back whenever RoadAllObj is reactivated
    /// recursively, so callers re-hide collected coins after that.
    /// </summary>
    public void pickUpCoin(int index, bool isAnimation)
    {
        coin[index].gameObject.active = false;

        int pickUpCount = 0;
        for (int i = 0; i < GamingStorageData.pickUpCoin.Count; i++)
        {

            if (GamingStorageData.pickUpCoin[i])
            {
                pickUpCount++;
            }
        }

    }

    /// <summary>
    /// An empty list means no pickup record and yields false; otherwise the list must contain
    /// index.
    /// </summary>
    public bool checkPickupCoin(System.Collections.Generic.List<bool> list, int index)
    {
        if (list.Count == 0)
        {
            return false;
        }
        else
        {
            return list[index];
        }
    }

    /// <summary>
    /// Fills exactly three task slots, so all four arrays need at least three entries; texture 1
    /// marks a reached task and texture 0 an open one.
    /// </summary>
    public void displayTask(string[] destribe, bool[] isReach)
    {
        for (int i = 0; i < 3; i++)
        {
            if (isReach[i])
            {
                taskList[i].guiTexture.texture = taskSignPic[1];
            }
            else
            {
                taskList[i].guiTexture.texture = taskSignPic[0];
            }
            taskDestribeList[i].text = destribe[i];
        }
    }

    /// <summary>
    /// Maps the rider's z onto the strip with the same formula as the markers and clamps it to the
    /// strip bounds. A rider behind the start or past the end sits at the edge, and only the x of
    /// the GUITexture changes.
    /// </summary>
    public void displayBikerLocation(Vector3 position)
    {
        float scenePositionZ = roadEndPositionZ - (endTran.position.z - position.z) / (endTran.position.z - startTran.position.z) * (roadEndPositionZ - roadStartPositionZ);
        if (scenePositionZ < roadStartPositionZ)
        {
            scenePositionZ = roadStartPositionZ;
        }
        if (scenePositionZ > roadEndPositionZ)
        {
            scenePositionZ = roadEndPositionZ;
        }
        biker.transform.position = new Vector3(scenePositionZ, biker.transform.position.y, biker.transform.position.z);
    }

    public void displayFlamePush(float time)
    {
        // Push time over AdjustData.maxFlameTime, from 0 to 1 while time stays within the maximum.
        float percent = time / AdjustData.maxFlameTime;

        if (percent == 0 || isUnDisplayState)
        {
            flamePlane.gameObject.active = false;
        }
        else
        {
            flamePlane.gameObject.active = true;
        }

        // Exact comparison: only a time equal to maxFlameTime shows the full effect, and a
        // FlameFull animation that is already playing is not restarted.
        if (percent == 1)
        {
            flameFullBackground.gameObject.active = true;
            if (!flameFullBackground.animation.isPlaying)
            {
                flameFullBackground.animation.Play("FlameFull");
            }
        }
        else
        {
            flameFullBackground.gameObject.active = false;
        }

        if (oldFlamePushPercent == percent)
        {
            return;
        }
        oldFlamePushPercent = percent;

        flamePlaneMeshUV[0] = new Vector2(0.0f, 0.0f);
        flamePlaneMeshUV[1] = new Vector2(1.0f, 0.0f);
        // Top UVs and the z scale share one length factor: at percent 0.5 it is 0.24 + 0.5 × 0.76
        // = 0.62, so the plane scales to 76 × 0.62 ≈ 47.1 and shows 62% of the texture height.
        flamePlaneMeshUV[2] = new Vector2(0.0f, flameMin + percent * (1.0f - flameMin));
        flamePlaneMeshUV[3] = new Vector2(1.0f, flameMin + percent * (1.0f - flameMin));

        flamePlameMesh.uv = flamePlaneMeshUV;

        flamePlane.transform.localScale = new Vector3(flamePlane.transform.localScale.x, flamePlane.transform.localScale.y, flamePlaneStartScale * (flameMin + percent * (1.0f - flameMin)));
    }

    /// <summary>
    /// Keeps one digit after the decimal point, so 1.2345 becomes "Soar time:1.2". The 13-character
    /// cap leaves at most three characters after the ten-character label.
    /// </summary>
    public void displayInAirTime(float time)
    {
        string str = "Soar time:" + time;
        int dotIndex = str.IndexOf('.');
        if (dotIndex >= 0)
        {
            str = str.Substring(0, dotIndex + 2);
        }
        if (str.Length > 13)
        {
            str = str.Substring(0, 13);
        }
        inAirTime.gameObject.active = true;
        inAirTimeSign.gameObject.active = true;
        inAirTime.text = str;
    }

    public void unDisplayInAirTime()
    {
        inAirTime.gameObject.active = false;
        inAirTimeSign.gameObject.active = false;
    }

    /// <summary>
    /// Plays a sound, then shows the flip count with the front sign in slot 0 or the back sign in
    /// slot 1.
    /// </summary>
    public void displsyRatateCount(int count, bool isForward)
    {
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_HAPPY);
        rotateCount.gameObject.active = true;
        if (isForward)
        {
            rotateCount.text = "frontflips + " + count;
            rotateCountSign[0].gameObject.active = true;
            rotateCountSign[0].animation.Play("rotateCountSignDisplay");
        }
        else
        {
            rotateCount.text = "backflips + " + count;
            rotateCountSign[1].gameObject.active = true;
            rotateCountSign[1].animation.Play("rotateCountSignDisplay");
        }
        rotateCount.animation.Play("rotateCountDisplay");
    }

    /// <summary>
    /// Parameterless form, so Invoke can call it by name from dieAddDisplay.
    /// </summary>
    public void displayLifves()
    {
        displayLifves(controler.ct_motor.myMotor.retryCount - GamingStorageData.retryCount);
    }

    public void displayLifves(int count)
    {
        // Shows at least 1, even when the count reaches zero or goes below.
        if (count <= 1)
        {
            count = 1;
        }
        retryCount.text = "" + count;
    }

    /// <summary>
    /// Rewrites the text only when the whole-second count grows past timeCount; equal or smaller
    /// times leave it unchanged. For example, 125.7 s gives minute 2 and sec 5, shown as "02:05",
    /// and 725 s gives "12:05".
    /// </summary>
    public void displaySpendTime(float time)
    {
        if (timeCount < (int)time)
        {
            timeCount = (int)time;
            int minute = timeCount / 60;
            int sec = timeCount % 60;
            string str = string.Empty;
            if (minute < 10 && sec < 10)
            {
                str = "0" + minute + ":0" + sec;
            }
            else if (minute < 10 && sec >= 10)
            {
                str = "0" + minute + ":" + sec;
            }
            else
            {
                str = minute + ":" + (sec < 10 ? "0" : "") + sec;
            }
            spendAllTime.text = str;
        }
    }

    /// <summary>
    /// Hides the whole HUD and the road strip; isUnDisplayState then stops displayFlamePush from
    /// reshowing the flame plane.
    /// </summary>
    public void unDisplayUI()
    {
        extraSpendTime.gameObject.active = false;
        spendAllTime.gameObject.active = false;
        retryCount.gameObject.active = false;
        rotateCount.gameObject.active = false;
        rotateCountSign[0].gameObject.active = false;
        rotateCountSign[1].gameObject.active = false;
        inAirTime.gameObject.active = false;
        inAirTimeSign.gameObject.active = false;

        shakeBackground.gameObject.active = false;
        flamePushBackground.gameObject.active = false;
        flameFullBackground.active = false;
        retryCountSign.gameObject.active = false;
        flamePlane.gameObject.active = false;
        flameClickBackground.gameObject.active = false;

        RoadAllObj.SetActiveRecursively(false);

        isUnDisplayState = true;

        inAirTime.gameObject.active = false;
        inAirTimeSign.gameObject.active = false;

        reachPointTips.gameObject.active = false;
        reachPointTipsSign.gameObject.active = false;

        rotateCount.gameObject.active = false;
        rotateCountSign[0].gameObject.active = false;
        rotateCountSign[1].gameObject.active = false;
    }

    /// <summary>
    /// The Acc state restores timing, lives and the road strip and re-hides coins 0 to 2 already
    /// collected; every other state shows the flame gauge controls.
    /// </summary>
    public void teachDisplayUI(TeachUI.STATE state)
    {
        if (state == TeachUI.STATE.Acc)
        {
            spendAllTime.gameObject.active = true;
            retryCount.gameObject.active = true;
            retryCountSign.gameObject.active = true;

            RoadAllObj.SetActiveRecursively(true);

            isUnDisplayState = false;

            for (int i = 0; i < 3; i++)
            {
                if (checkPickupCoin(GamingStorageData.pickUpCoin, i))
                {
                    pickUpCoin(i, false);
                }
            }
        }
        else
        {
            flamePushBackground.gameObject.active = true;
            flameClickBackground.gameObject.active = true;
            flamePlane.gameObject.active = true;
        }
    }

    /// <summary>
    /// Restores the HUD after unDisplayUI. Reactivating RoadAllObj reshows every coin, so the
    /// closing loop re-hides coins 0 to 2 already picked up.
    /// </summary>
    public void diplayUI()
    {
        spendAllTime.gameObject.active = true;
        retryCount.gameObject.active = true;
        retryCountSign.gameObject.active = true;

        RoadAllObj.SetActiveRecursively(true);

        isUnDisplayState = false;

        bool flag = true;
        // In teach mode, tutorial states up to and including Titl keep the flame gauge hidden.
        if (GameData.isTeach && controler.teachUI.myState <= TeachUI.STATE.Titl)
        {
            flag = false;
        }

        if (flag)
        {
            flamePushBackground.gameObject.active = true;
            flameClickBackground.gameObject.active = true;
            flamePlane.gameObject.active = true;

            displayFlamePush(GamingStorageData.flamePushTime);

            if (GamingStorageData.isFlamePushing)
            {
                shakeBackground.gameObject.active = true;
            }

            // FlameFull replays only when push time exactly equals the maximum.
            if (GamingStorageData.flamePushTime == AdjustData.maxFlameTime)
            {
                flameFullBackground.gameObject.active = true;
                flameFullBackground.animation.Play("FlameFull");
            }
        }

        for (int i = 0; i < 3; i++)
        {
            if (checkPickupCoin(GamingStorageData.pickUpCoin, i))
            {
                pickUpCoin(i, false);
            }
        }
    }

    /// <summary>
    /// Plays the counter animation, then updates the lives text after the delay through the
    /// parameterless overload.
    /// </summary>
    public void dieAddDisplay()
    {
        retryCountSign.animation.Play("DieCountAdd");
        Invoke("displayLifves", 0.6666667f);
    }

    public void grayDisplay()
    {
        flameFullBackground.active = false;
        dieGray.gameObject.active = true;
        dieGray.gameObject.animation.Play("DieGray");
    }

    public void shakeDisappear()
    {
        shakeBackground.gameObject.animation.Play("ShakeDisappear");
    }

    public void shakeAppear()
    {
        shakeBackground.gameObject.active = true;
        shakeBackground.gameObject.animation.Play("ShakeAppear");
    }

    public void extraAddTime()
    {
        extraSpendTime.gameObject.active = true;
        extraSpendTime.animation.Play("ExtraAddTime");
        // The elapsed-time text updates after the delay, once the added-time animation has
        // started.
        Invoke("displaySpendTimeInvoke", 0.6666667f);
    }

    public void displaySpendTimeInvoke()
    {
        // Adds AdjustData.retryExtraTime to the elapsed time, but only while the motor has not
        // started and at least one retry has been used.
        if (!controler.ct_motor.isStart && GamingStorageData.retryCount > 0)
        {
            displaySpendTime(Time.time - GamingStorageData.startTime + AdjustData.retryExtraTime);
        }
    }

    public void over()
    {
        flameFullBackground.active = false;
    }
}
