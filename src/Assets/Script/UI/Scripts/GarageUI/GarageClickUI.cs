/*
 * Turns taps, drags and the Escape key in the garage screen into calls on garageDisplayUi, which
 * owns the displayed motor index, the upgrade view and purchasing. findTransform attaches a
 * ClickButton or ListButtonAcross to each texture, gives it a UiSign and registers this object's
 * handlers, and the sign is what the tap handler switches on. The state field chooses between the
 * garage view (0) and the upgrade view (any other value). The tap, leave and drag handlers return
 * early while commonClickUI reports a purchase in progress, and touch then returns true without
 * animating.
 */
using UnityEngine;

public class GarageClickUI : BaseUILogic {

  public GarageDisplayUI garageDisplayUi;
  public GUITexture nextPic;
  public GUITexture beforePic;
  public GUITexture upgragePic;
  public GUITexture exitPic;
  public GUITexture ok_nextPic;
  public GUITexture buyMotorPic;
  public GUITexture motorBackgroundPic;
  private ClickButton buyMotorButton;
  private ClickButton beforeButton;
  private ClickButton nextButton;
  private ClickButton upgradeButton;
  private ClickButton exitButton;
  private ClickButton ok_nextButton;
  private ListButtonAcross motorBackground;
  /// <summary>
  /// Two textures per upgradable row, one to add and one to remove a level, so with
  /// MOTOR_ALL_NUMBER of 5 the array holds 8.
  /// </summary>
  public GUITexture[] leveUpPic = new GUITexture[(AdjustData.MOTOR_ALL_NUMBER - 1) * 2];
  private ClickButton[] levelUpButton = new ClickButton[(AdjustData.MOTOR_ALL_NUMBER - 1) * 2];
  /// <summary>
  /// 0 is the garage view; any other value makes Escape, exit and upgrade close the upgrade view
  /// instead.
  /// </summary>
  public int state = 0;

  void Start()
  {
    init();
  }

  void Update()
  {
    // Escape behaves exactly like the exit button, but only while the garage is shown and no
    // purchase is active.
    if (garageDisplayUi.isDisplay && Input.GetKeyDown(KeyCode.Escape) && !garageDisplayUi.commonClickUI.isPurchase)
    {
      if (state == 0)
      {
        // Index 0 returns to the main menu; any other index hides the garage and opens the loading
        // screen with argument 0.
        if (garageDisplayUi.index == 0)
        {
          garageDisplayUi.unDisplayGarage();
          garageDisplayUi.mainUI.displayMain();
        }
        else
        {
          garageDisplayUi.unDisplayGarage();
          garageDisplayUi.loadingUi.displyLoading(0);
        }
      }
      else
      {
        garageDisplayUi.unDisplayUpgrade();
      }
    }
  }

  public override void findTransform()
  {
    nextButton = (nextPic.gameObject.AddComponent<ClickButton>());
    // Extra rects widen the hit area, scaled per axis by GlobalDefine.screenScale so the margins
    // keep their proportion at any resolution.
    nextButton.addExtarRect(new Rect(0.0f, -20.0f * GlobalDefine.screenScale.y, 40.0f * GlobalDefine.screenScale.x, 60.0f * GlobalDefine.screenScale.y));
    nextButton.sign = UiSign.GARAGE_NEXT;
    commonSmallButtonSet(nextButton);
    beforeButton = (beforePic.gameObject.AddComponent<ClickButton>());
    beforeButton.addExtarRect(new Rect(-25.0f * GlobalDefine.screenScale.x, -20.0f * GlobalDefine.screenScale.y, 45.0f * GlobalDefine.screenScale.x, 60.0f * GlobalDefine.screenScale.y));
    beforeButton.sign = UiSign.GARAGE_BEFORE;
    commonSmallButtonSet(beforeButton);
    exitButton = (exitPic.gameObject.AddComponent<ClickButton>());
    exitButton.addExtarRect(new Rect(0.0f, -20.0f * GlobalDefine.screenScale.y, 60.0f * GlobalDefine.screenScale.x, 20.0f * GlobalDefine.screenScale.y));
    exitButton.sign = UiSign.GARAGE_EXIT;
    commonSmallButtonSet(exitButton);
    upgradeButton = (upgragePic.gameObject.AddComponent<ClickButton>());
    upgradeButton.sign = UiSign.GARAGE_UPGRADE;
    commonBigButtonSet(upgradeButton);
    ok_nextButton = (ok_nextPic.gameObject.AddComponent<ClickButton>());
    ok_nextButton.sign = UiSign.GARAGE_OK_NEXT;
    commonBigButtonSet(ok_nextButton);
    buyMotorButton = (buyMotorPic.gameObject.AddComponent<ClickButton>());
    buyMotorButton.sign = UiSign.GARAGE_BUY_MOTOR;
    commonBigButtonSet(buyMotorButton);
    motorBackground = (motorBackgroundPic.gameObject.AddComponent<ListButtonAcross>());
    motorBackground.sign = UiSign.GARAGE_MOTOR_BACK;
    commonBigButtonSet(motorBackground);
    // Buttons are built in pairs: even i adds a level to row i / 2 and odd i removes one, and the
    // sign GARAGE_LEVEL_UP_BASE + i lets commonTapButton recover both row and direction.
    for (int i = 0; i < (AdjustData.MOTOR_ALL_NUMBER - 1) * 2; i++)
    {
      levelUpButton[i] = (leveUpPic[i].gameObject.AddComponent<ClickButton>());
      if (i % 2 == 0)
      {
        levelUpButton[i].addExtarRect(new Rect(-35.0f * GlobalDefine.screenScale.x, 0.0f, 50.0f * GlobalDefine.screenScale.x, 0.0f));
      }
      else
      {
        levelUpButton[i].addExtarRect(new Rect(-35.0f * GlobalDefine.screenScale.x, 0.0f, 50.0f * GlobalDefine.screenScale.x, 0.0f));
      }
      levelUpButton[i].sign = UiSign.GARAGE_LEVEL_UP_BASE + i;
      commonSmallButtonSet(levelUpButton[i]);
    }
  }

  /// <summary>
  /// Small buttons get the cube press animation while commonBigButtonSet uses the pause-style
  /// animation; both register this object's click delegates.
  /// </summary>
  public void commonSmallButtonSet(BaseButton baseButton)
  {
    commonCubeButtonAnimationSet(baseButton);
    commonClickButtonDelegateSet(baseButton);
  }

  public void commonBigButtonSet(BaseButton baseButton)
  {
    commonPauseButtonAnimationSet(baseButton);
    commonClickButtonDelegateSet(baseButton);
  }

  public override bool commonTouchButton(BaseButton obj)
  {
    if (garageDisplayUi.commonClickUI.isPurchase)
    {
      return true;
    }
    // The press animation is started only when not already playing, so a repeated touch does not
    // restart it.
    if (!obj.animation.IsPlaying(obj.pressAnimationStr))
    {
      obj.animation.Play(obj.pressAnimationStr);
    }
    // Every sign falls through to default, so all buttons play the same click sound.
    switch (obj.sign)
    {
      case UiSign.GARAGE_EXIT:
      case UiSign.GARAGE_NEXT:
      case UiSign.GARAGE_BEFORE:
      default:
        garageDisplayUi.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        break;
    }
    return true;
  }

  public override void commonTapButton(BaseButton obj)
  {
    if (garageDisplayUi.commonClickUI.isPurchase)
    {
      return;
    }
    switch (obj.sign)
    {
      case UiSign.GARAGE_BEFORE:
        // Browsing is clamped to 0..MOTOR_ALL_NUMBER - 1; at either end the tap does nothing,
        // otherwise the new motor is shown and its engine sound played.
        if (garageDisplayUi.displayMotorIndex > 0)
        {
          garageDisplayUi.displayMotorIndex--;
          garageDisplayUi.displayThisMotor();
          garageDisplayUi.mainUI.myAudio.motorBoomChoice(garageDisplayUi.displayMotorIndex);
        }
        break;
      case UiSign.GARAGE_NEXT:
        if (garageDisplayUi.displayMotorIndex < (AdjustData.MOTOR_ALL_NUMBER - 1))
        {
          garageDisplayUi.displayMotorIndex++;
          garageDisplayUi.displayThisMotor();
          garageDisplayUi.mainUI.myAudio.motorBoomChoice(garageDisplayUi.displayMotorIndex);
        }
        break;
      case UiSign.GARAGE_EXIT:
        if (state == 0)
        {
          if (garageDisplayUi.index == 0)
          {
            garageDisplayUi.unDisplayGarage();
            garageDisplayUi.mainUI.displayMain();
          }
          else
          {
            garageDisplayUi.unDisplayGarage();
            garageDisplayUi.loadingUi.displyLoading(0);
          }
        }
        else
        {
          garageDisplayUi.unDisplayUpgrade();
        }
        break;

      case UiSign.GARAGE_UPGRADE:
        if (state == 0)
        {
          // The upgrade view opens only for a motor the player already owns.
          if (FileData.isMotorBuy(garageDisplayUi.displayMotorIndex))
          {
            garageDisplayUi.displayUpgrage();
          }
        }
        else
        {
          garageDisplayUi.unDisplayUpgrade();
        }
        break;

      case UiSign.GARAGE_OK_NEXT:
        if (state == 0)
        {
          // Confirming is ignored for motors not yet bought. With index 0 it returns to the main
          // menu; otherwise it clears the restart-scene, tutorial and full-screen flags before
          // loading with argument 1 and reporting the gravity mode through Platform.
          if (FileData.isMotorBuy(garageDisplayUi.displayMotorIndex))
          {
            if (garageDisplayUi.index == 0)
            {
              garageDisplayUi.unDisplayGarage();
              garageDisplayUi.mainUI.displayMain();
            }
            else
            {
              GameData.isRestartScene = GlobalDefine.NO_SCENE;
              garageDisplayUi.unDisplayGarage();
              GameData.isTeach = false;
              GameData.isAllScreen = false;
              garageDisplayUi.loadingUi.displyLoading(1);
              Platform.useGravityFlurrySend("modeIsGravity : " + GameData.isGravity);
            }
          }
        }
        else
        {
          // In the upgrade view, OK spends the pending cost only when there is something to pay
          // and the motor is not fully levelled; otherwise it just closes the view.
          if (garageDisplayUi.levelUpAllCost > 0 && !garageDisplayUi.garageMotorLevelUp.isThisMotorAllLevel())
          {
            garageDisplayUi.accountCost();
            garageDisplayUi.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_UPGRADE);
          }
          else
          {
            garageDisplayUi.unDisplayUpgrade();
          }
        }
        break;

      case UiSign.GARAGE_BUY_MOTOR:
        garageDisplayUi.buyMotor();
        break;

      default:
        // For sign BASE + 5, temp is 5: odd, row 2, so one pending level is removed from row 2
        // only if levelProgessExtra[2] is non-zero. For BASE + 4, a level is added to row 2 only
        // if garageMotorLevelUp allows one more on top of the pending extra.
        if (obj.sign >= UiSign.GARAGE_LEVEL_UP_BASE)
        {
          int temp = obj.sign - UiSign.GARAGE_LEVEL_UP_BASE;
          if (temp % 2 == 1)
          {
            if (garageDisplayUi.levelProgessExtra[temp / 2] != 0)
            {
              garageDisplayUi.minusLevelUpThisLevel(temp / 2);
            }
          }
          else
          {
            if (garageDisplayUi.garageMotorLevelUp.isThisLevelCanLevelUp(temp / 2, garageDisplayUi.levelProgessExtra[temp / 2]))
            {
              garageDisplayUi.addLevelUpThisLevel(temp / 2);
            }
          }
        }
        break;
    }
  }

  public override void commonLeaveButton(BaseButton obj)
  {
    if (garageDisplayUi.commonClickUI.isPurchase)
    {
      return;
    }
    obj.animation.Play(obj.unPressAnimationStr);
    // Releasing the motor background stops the rotation that dragging it started.
    if (checkIsListButton(obj))
    {
      garageDisplayUi.stopRotateMotor();
    }
  }

  public override void commonDragButton(BaseButton obj)
  {
    if (garageDisplayUi.commonClickUI.isPurchase)
    {
      return;
    }
    if (checkIsListButton(obj))
    {
      // The drag delta is scaled by 400, so a diff of 0.05 passes 20 to rotateMotor.
      garageDisplayUi.rotateMotor(obj.diff * 400.0f);
    }
  }

}
