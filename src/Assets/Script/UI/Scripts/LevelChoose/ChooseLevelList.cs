/*
 * Runs the level-selection list: a horizontal strip of big maps, each holding a grid of
 * small-level buttons, moved by dragging or stepped one big map at a time. Big map k rests at x =
 * -k, so bigLevelIndex and listParent's x stay tied together. Drags move listParent directly; on
 * release setRightPosition chooses the target map and resumeRightPosition starts an eased slide
 * that Update plays from the sampled curve and then snaps exactly into place. isCanTouch blocks
 * level taps while the list moves or settles, and the tips state suspends input while a lock
 * message fades.
 */
using UnityEngine;

public class ChooseLevelList : BaseUILogic
{

  public ChooseLevelDisplay chooseLevelDisplay;
  public Curve myCurve;
  public GameObject listParent;
  public GUITexture listBackgroundPic;
  public ListButtonAcross listBackground;
  /// <summary>
  /// 61 samples of chooseLevelCurve at t = 0, 1/60, ..., 1, filled by getCurveMessage so Update can
  /// read the easing by index instead of evaluating the curve each frame.
  /// </summary>
  public float[] myCurveSpeedMessage = new float[61];
  /// <summary>
  /// The x of listParent while resting on bigLevelIndex; setRightPosition measures drag distance
  /// from it.
  /// </summary>
  private float parentStartPosition;
  public int bigLevelIndex = 0;
  public ClickButton[,] clickButton = new ClickButton[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
  public bool isListMove = false;
  public bool isCanTouch = true;
  public bool isResumeStart = false;
  private float resumeStartTime;
  private float resumeLastTime;
  private float resumeLength;
  /// <summary>
  /// Slide speed in world units per second; a one-map slide of length 1 lasts 0.5 s.
  /// </summary>
  private float resumeSpeed = 2.0f;
  private float resumeStartX;
  private float resumeEndX;
  public GUITexture beforeIndexListPic;
  public GUITexture nextIndexListPic;
  public GUITexture exitPic;
  public ClickButton exitButton;
  public ClickButton beforeIndexListButton;
  public ClickButton nextIndexListButton;

  public enum STATE
  {
    normal,
    tips,
  }

  public GameObject tipsBackground;
  public GUIText tipsText;
  public STATE myState;
  public Animation[,] backgroundAnimation = new UnityEngine.Animation[AdjustData.BIG_MAP_COUNT,
    AdjustData.SMALL_MAP_COUNT];

  private const string SMALL_LEVEL_BASE_NAME = "smalllevel";

  public override void findTransform()
  {
    listBackground = listBackgroundPic.gameObject.AddComponent<ListButtonAcross>();
    listBackground.sign = UiSign.CHOOSE_LEVEL_PARENT;
    commonButtonSet(listBackground);
    beforeIndexListButton = beforeIndexListPic.gameObject.AddComponent<ClickButton>();
    beforeIndexListButton.addExtarRect(new Rect(-40.0f * GlobalDefine.screenScale.x, -15.0f * GlobalDefine.screenScale.y,
        40.0f * GlobalDefine.screenScale.x * 2u, 20.0f * GlobalDefine.screenScale.y * 2u));
    beforeIndexListButton.sign = UiSign.CHOOSE_LEVEL_BEFORE;
    commonButtonSet(beforeIndexListButton);
    nextIndexListButton = nextIndexListPic.gameObject.AddComponent<ClickButton>();
    nextIndexListButton.addExtarRect(new Rect(-40.0f * GlobalDefine.screenScale.x, -15.0f * GlobalDefine.screenScale.y,
        40.0f * GlobalDefine.screenScale.x * 2u, 20.0f * GlobalDefine.screenScale.y * 2u));
    nextIndexListButton.sign = UiSign.CHOOSE_LEVEL_NEXT;
    commonButtonSet(nextIndexListButton);
    exitButton = exitPic.gameObject.AddComponent<ClickButton>();
    exitButton.addExtarRect(new Rect(0.0f, -20.0f * GlobalDefine.screenScale.y,
      60.0f * GlobalDefine.screenScale.x, 20.0f * GlobalDefine.screenScale.y));
    exitButton.sign = UiSign.CHOOSE_LEVEL_EXIT;
    commonButtonSet(exitButton);
    // Level objects are found by name, case-insensitively: a child named smalllevel_1_3 becomes
    // clickButton[1, 3]. The button sits on the unit's background object and links to the
    // background mesh animation, and a non-null link is what the handlers use to tell level
    // buttons from navigation buttons. Its sign is the flat index i * SMALL_MAP_COUNT + j.
    foreach (Transform temp in listParent.GetComponentsInChildren<Transform>())
    {
      for (int i = 0; i < AdjustData.BIG_MAP_COUNT; ++i)
      {
        for (int j = 0; j < AdjustData.SMALL_MAP_COUNT; ++j)
        {
          if (temp.name.ToLower().Equals(SMALL_LEVEL_BASE_NAME + "_" + i + "_" + j))
          {
            clickButton[i, j] = (temp.gameObject.GetComponent<SmallLevelUnit>().backgroundUi.AddComponent<ClickButton>());
            backgroundAnimation[i, j] =
              (clickButton[i, j].gameObject.GetComponent<SmallLevelCheckAppear>().unit.backgroundMesh.animation);
            clickButton[i, j].link = backgroundAnimation[i, j];
            clickButton[i, j].sign = i * AdjustData.SMALL_MAP_COUNT + j;
            clickButton[i, j].bigMapIndex = i;
            clickButton[i, j].smallMapIndex = j;
            commonButtonSet(clickButton[i, j]);
          }
        }
      }
    }
    getCurveMessage();
  }

  public void getCurveMessage()
  {
    for (int i = 0; i < 61; ++i)
    {
      myCurveSpeedMessage[i] = myCurve.chooseLevelCurve.Evaluate(i / 60.0f);
    }
  }

  public void commonButtonSet(BaseButton baseButton)
  {
    commonCubeButtonAnimationSet(baseButton);
    commonClickButtonDelegateSet(baseButton);
  }

  /// <summary>
  /// Touch is swallowed while the right-hand animation plays, a purchase is active, the screen is
  /// hidden or tips are shown. In the normal state it returns false for anything that is not a
  /// click button or while isCanTouch is false.
  /// </summary>
  public override bool commonTouchButton(BaseButton obj)
  {
    if (chooseLevelDisplay.right.animation.isPlaying)
    {
      return true;
    }
    if (chooseLevelDisplay.commonClickUI.isPurchase)
    {
      return true;
    }
    if (!chooseLevelDisplay.isDisplay)
    {
      return true;
    }
    if (this.myState == STATE.normal)
    {
      if (checkIsClickButton(obj) && checkCanTouchTheButton(obj))
      {
        // Level buttons enable their linked mesh animation and play LevelMapPress on it; other
        // buttons play their own press animation.
        if (((ClickButton)obj).link != null)
        {
          ((ClickButton)obj).link.enabled = true;
          if (!((ClickButton)obj).link.IsPlaying("LevelMapPress"))
          {
            ((ClickButton)obj).link.Play("LevelMapPress");
          }
          chooseLevelDisplay.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        }
        else
        {
          if (!obj.animation.IsPlaying(obj.pressAnimationStr))
          {
            obj.animation.Play(obj.pressAnimationStr);
          }
          chooseLevelDisplay.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        }
        return true;
      }
      else
      {
        return false;
      }
    }
    else
    {
      return true;
    }
  }

  public override void commonTapButton(BaseButton obj)
  {
    if (chooseLevelDisplay.commonClickUI.isPurchase)
    {
      return;
    }
    if (chooseLevelDisplay.right.animation.isPlaying)
    {
      return;
    }
    if (!chooseLevelDisplay.isDisplay)
    {
      return;
    }
    if (this.myState == STATE.normal)
    {
      if (checkIsClickButton(obj) && checkCanTouchTheButton(obj))
      {
        // A level button tries to open its level. Navigation steps one map: NEXT from index 2 sets
        // 3 and slides by -1, from x -2 to -3, the rest position of map 3, and blocks taps until
        // the slide ends.
        if (((ClickButton)obj).link != null)
        {
          parseLevel((ClickButton)obj);
        }
        else
        {
          switch (obj.sign)
          {
            case UiSign.CHOOSE_LEVEL_BEFORE:
              // On the first or last big map the step is ignored and isCanTouch stays true.
              if (bigLevelIndex <= 0)
              {
                return;
              }
              isCanTouch = false;
              --bigLevelIndex;
              resumeRightPosition(1.0f);
              break;
            case UiSign.CHOOSE_LEVEL_NEXT:
              if (bigLevelIndex >= AdjustData.BIG_MAP_COUNT - 1)
              {
                return;
              }
              isCanTouch = false;
              ++bigLevelIndex;
              resumeRightPosition(-1.0f);
              break;

            case UiSign.CHOOSE_LEVEL_EXIT:
              chooseLevelDisplay.desert = ChooseLevelDisplay.MAIN;
              chooseLevelDisplay.unDisplayLevel();
              chooseLevelDisplay.mainUI.displayMain();
              break;

            default:
              break;
          }

        }
      }
    }
  }

  public override void commonLeaveButton(BaseButton obj)
  {
    if (chooseLevelDisplay.right.animation.isPlaying)
    {
      return;
    }
    if (chooseLevelDisplay.commonClickUI.isPurchase)
    {
      return;
    }
    if (!chooseLevelDisplay.isDisplay)
    {
      return;
    }
    if (this.myState == STATE.normal)
    {
      if (checkIsClickButton(obj))
      {
        if (((ClickButton)obj).link != null)
        {
          ((ClickButton)obj).link.Play("LevelMapUnPress");
        }
        else
        {
          obj.animation.Play(obj.unPressAnimationStr);
        }
      }
      // On releasing the list, if it was dragged and no slide is running it settles onto a map; in
      // any other case where touches are blocked they are re-enabled here.
      if (checkIsListButton(obj))
      {
        if (!isCanTouch && !isResumeStart && isListMove)
        {
          setRightPosition(obj);
        }
        else if (!isCanTouch)
        {
          isCanTouch = true;
        }
      }
    }
  }

  public override void commonDragButton(BaseButton obj)
  {
    if (chooseLevelDisplay.right.animation.isPlaying)
    {
      return;
    }
    if (!chooseLevelDisplay.isDisplay)
    {
      return;
    }
    if (chooseLevelDisplay.commonClickUI.isPurchase)
    {
      return;
    }
    if (this.myState == STATE.normal)
    {
      // Any drag on the list clears isCanTouch, even when checkCanDrag refuses to move it;
      // commonLeaveButton later settles the list or restores touches.
      if (checkIsListButton(obj))
      {
        isCanTouch = false;
      }
      if (checkIsListButton(obj) && checkCanDrag(obj.dir))
      {
        isListMove = true;
        // Moving the parent carries every level button with it; reflectFollow keeps
        // chooseLevelDisplay in step.
        listParent.transform.position += new Vector3(obj.diff, 0.0f, 0.0f);
        chooseLevelDisplay.reflectFollow();
      }
    }
  }


  public bool checkCanDrag(int dir)
  {
    // Dragging RIGHT is refused on the first map and LEFT on the last, and any drag is refused
    // while a slide is playing.
    if (dir == UiSign.RIGHT && bigLevelIndex == 0)
    {
      return false;
    }
    if (dir == UiSign.LEFT && bigLevelIndex == AdjustData.BIG_MAP_COUNT - 1)
    {
      return false;
    }
    if (isResumeStart)
    {
      return false;
    }
    return true;
  }

  public void setRightPosition(BaseButton obj)
  {
    // Resting on map 2 (start -2), a release at x = -1.7 lies 0.3 to the right, past the 0.2
    // threshold, so bigLevelIndex becomes 1 and the slide length is -2 + 1 - (-1.7) = 0.7, ending
    // at -1. A shorter drag also changes map if its speed is at least 0.3 in the drag direction;
    // otherwise the list slides back to parentStartPosition. The index changes only when a
    // neighbouring map exists.
    if (listParent.transform.position.x >= parentStartPosition)
    {
      if (listParent.transform.position.x - parentStartPosition > 0.2f || (obj.dir == UiSign.RIGHT &&
        obj.speed >= 0.3f))
      {
        if (bigLevelIndex != 0)
        {
          --bigLevelIndex;
          resumeRightPosition(parentStartPosition + 1.0f - listParent.transform.position.x);
        }
      }
      else
      {
        resumeRightPosition(parentStartPosition - listParent.transform.position.x);
      }
    }
    else
    {
      if (parentStartPosition - listParent.transform.position.x > 0.2f || (obj.dir ==
        UiSign.LEFT && obj.speed <= -0.3f))
      {
        if (bigLevelIndex != AdjustData.BIG_MAP_COUNT - 1)
        {
          ++bigLevelIndex;
          resumeRightPosition(parentStartPosition - 1.0f - listParent.transform.position.x);
        }
      }
      else
      {
        resumeRightPosition(parentStartPosition - listParent.transform.position.x);
      }
    }
  }

  public void resumeRightPosition(float length)
  {
    // Only records the slide; Update moves the list. Duration is |length| / resumeSpeed, so a
    // length of 0.7 takes 0.35 s.
    isResumeStart = true;
    resumeStartTime = Time.time;
    resumeLength = length;
    resumeStartX = listParent.transform.position.x;
    resumeEndX = resumeStartX + resumeLength;
    resumeLastTime = Mathf.Abs(resumeLength / resumeSpeed);
  }

  /// <summary>
  /// The result depends only on isCanTouch; obj is not consulted.
  /// </summary>
  public bool checkCanTouchTheButton(BaseButton obj)
  {
    return isCanTouch;
  }

  public void resetButtonRect()
  {
    for (int i = 0; i < AdjustData.BIG_MAP_COUNT; ++i)
    {
      for (int j = 0; j < AdjustData.SMALL_MAP_COUNT; ++j)
      {
        // Only levels that chooseLevelDisplay.checkIsLevelIsOk accepts get their hit rect reset;
        // this runs when the list comes to rest and on reset.
        if (chooseLevelDisplay.checkIsLevelIsOk(i, j))
        {
          clickButton[i, j].resetRect();
        }
      }
    }
  }

  public void parseLevel(ClickButton button)
  {
    // The current big map is used, not the button's bigMapIndex; a playable level stores both
    // indices in GameData and moves on to the task screen.
    int big = bigLevelIndex;
    int small = button.smallMapIndex;
    if (FileData.checkSmallMapCanPlay(big, small))
    {
      GameData.bigMapIndex = big;
      GameData.smallMapIndex = small;
      chooseLevelDisplay.toTask();
    }
    else
    {
      button.link.Play("LevelMapUnPress");
      // If the big map is open but this level is not, the stars required are mapLockStar[big] plus
      // 10 for small indices 5..9 and plus 20 for any other index; if the big map itself is locked
      // it is mapLockStar[big] alone. The count left is the requirement minus FileData.starCount.
      if (FileData.checkBigMapCanPlay(big))
      {
        int extral = 0;
        if (small > 4 && small <= 9)
        {
          extral = 10;
        }
        else
        {
          extral = 20;
        }
        displayTips("Collect " + (AdjustData.mapLockStar[big] + extral) + " stars to unlock. (" + ((AdjustData.mapLockStar[big] + extral) -
          FileData.starCount) + " left)");
      }
      else
      {
        displayTips("Collect " + AdjustData.mapLockStar[big] + " stars to unlock. (" + (AdjustData.mapLockStar[big] - FileData.starCount) + " left)");
      }
    }
  }

  public void displayTips(string str)
  {
    // While in STATE.tips, touch returns true without acting and tap, leave and drag do nothing,
    // until unDisplayTips runs 1.6 s later through Invoke.
    this.myState = STATE.tips;
    tipsText.text = str;
    tipsBackground.SetActiveRecursively(true);
    tipsUndisplay();
  }

  public void tipsUndisplay()
  {
    tipsBackground.animation.Play("TipsDisappear");
    Invoke("unDisplayTips", 1.6f);
  }

  public void unDisplayTips()
  {
    this.myState = STATE.normal;
    tipsBackground.SetActiveRecursively(false);
  }

  public void reset(int index)
  {
    // Puts the list at rest on map index with every motion flag cleared, so a previous slide or
    // drag cannot carry over.
    isListMove = false;
    isCanTouch = true;
    isResumeStart = false;
    bigLevelIndex = index;
    listParent.transform.position = new Vector3(-index, 0.0f, 0.0f);
    parentStartPosition = listParent.transform.position.x;
    resetButtonRect();
    chooseLevelDisplay.reflectFollow();
  }

  private void Update()
  {
    if (chooseLevelDisplay.isDisplay && Input.GetKeyDown(KeyCode.Escape) && !chooseLevelDisplay.commonClickUI.isPurchase)
    {
      // Escape returns to the main menu only while touches are allowed and no tip is shown, so it
      // is ignored during a drag or slide.
      if (isCanTouch && this.myState == STATE.normal)
      {
        chooseLevelDisplay.desert = ChooseLevelDisplay.MAIN;
        chooseLevelDisplay.unDisplayLevel();
        chooseLevelDisplay.mainUI.displayMain();
      }
    }

    if (isResumeStart)
    {
      // Three phases. Before resumeLastTime, x = start + (end - start) * curve[(int)(elapsed /
      // duration * 60)]; for a 0.5 s slide, 0.25 s elapsed reads sample 30. Once the duration is
      // reached, x snaps to -bigLevelIndex and the display refreshes each frame; 0.25 s after that
      // the flags clear and hit rects are reset.
      if (Time.time - resumeStartTime >= resumeLastTime + 0.25f)
      {
        isResumeStart = false;
        isListMove = false;
        isCanTouch = true;
        resetButtonRect();
      }
      else if (Time.time - resumeStartTime >= resumeLastTime)
      {
        listParent.transform.position = new Vector3(-bigLevelIndex, listParent.transform.position.y,
          listParent.transform.position.z);
        parentStartPosition = listParent.transform.position.x;
        chooseLevelDisplay.baseListDisplay(bigLevelIndex);
        chooseLevelDisplay.reflectFollow();
      }
      else
      {
        listParent.transform.position = new Vector3(resumeStartX + (resumeEndX - resumeStartX) * myCurveSpeedMessage[(int)
          ((Time.time - resumeStartTime) / resumeLastTime * 60.0f)], listParent.transform.position.y,
          listParent.transform.position.z);
        chooseLevelDisplay.reflectFollow();
      }
    }
  }
}
