/*
 * Shows the quit-confirmation dialog and handles its buttons. displayExitUi picks one of two
 * layouts depending on Platform.gameOverScreenShowSmallView, and each layout has its own Yes, No
 * and More-games buttons carrying the same signs, so commonTapButton treats them alike. isShowing
 * becomes true 0.1 s after opening, and only then do Escape in Update and closeScreenView close
 * the dialog; closing hides both layouts and puts mainUi back in its main state.
 */
using UnityEngine;

public class ExitUI : BaseUILogic
{

  public MainUI mainUi;
  public GUITexture yesPic;
  public GUITexture noPic;
  public GUITexture moreGamePic;
  public GUITexture yesPicNoScreen;
  public GUITexture noPicNoScreen;
  public GUITexture moreGamePicNoScreen;
  public ClickButton yesButton;
  public ClickButton noButton;
  public ClickButton moreGameButton;
  public ClickButton yesButtonNoScreen;
  public ClickButton noButtonNoScreen;
  public ClickButton moreGameButtonNoScreen;
  public GameObject showScreenViewObj;
  public GameObject noShowScreenViewObj;
  public bool isShowing = false;

  void Start()
  {
    init();
  }

  public void showScreenView()
  {
    showScreenViewObj.SetActiveRecursively(true);
  }

  /// <summary>
  /// Unlike showScreenView, this also hides the other layout before showing its own.
  /// </summary>
  public void noShowScreenView()
  {
    showScreenViewObj.SetActiveRecursively(false);
    noShowScreenViewObj.SetActiveRecursively(true);
  }

  public void invokeIsShowing()
  {
    isShowing = true;
  }

  public void displayExitUi()
  {
    // isShowing is set through a delayed Invoke, so Escape and closeScreenView have no effect
    // during the first 0.1 s.
    Invoke("invokeIsShowing", 0.1f);
    if (Platform.gameOverScreenShowSmallView())
    {
      showScreenView();
    }
    else
    {
      noShowScreenView();
    }
  }

  public void closeScreenView()
  {
    if (isShowing)
    {
      unDisplayExitUi();
    }
  }

  public void unDisplayExitUi()
  {
    isShowing = false;
    // Both layouts are hidden whichever one was shown.
    noShowScreenViewObj.SetActiveRecursively(false);
    showScreenViewObj.SetActiveRecursively(false);
    mainUi.state = MainUI.STATE.main;
  }


  public override void findTransform()
  {
    noButton = noPic.gameObject.AddComponent<ClickButton>();
    noButton.sign = UiSign.EXIT_NO;
    commonBigButtonSet(noButton);
    moreGameButton = moreGamePic.gameObject.AddComponent<ClickButton>();
    moreGameButton.sign = UiSign.EXIT_MOREGAME;
    commonBigButtonSet(moreGameButton);
    yesButton = yesPic.gameObject.AddComponent<ClickButton>();
    yesButton.sign = UiSign.EXIT_YES;
    commonBigButtonSet(yesButton);

    noButtonNoScreen = noPicNoScreen.gameObject.AddComponent<ClickButton>();
    noButtonNoScreen.sign = UiSign.EXIT_NO;
    commonBigButtonSet(noButtonNoScreen);
    moreGameButtonNoScreen = moreGamePicNoScreen.gameObject.AddComponent<ClickButton>();
    moreGameButtonNoScreen.sign = UiSign.EXIT_MOREGAME;
    commonBigButtonSet(moreGameButtonNoScreen);
    yesButtonNoScreen = yesPicNoScreen.gameObject.AddComponent<ClickButton>();
    yesButtonNoScreen.sign = UiSign.EXIT_YES;
    commonBigButtonSet(yesButtonNoScreen);
  }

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
    if (!obj.animation.IsPlaying(obj.pressAnimationStr))
    {
      obj.animation.Play(obj.pressAnimationStr);
    }
    mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
    return true;
  }

  public override void commonTapButton(BaseButton obj)
  {
    switch (obj.sign)
    {
      case UiSign.EXIT_YES:
        // Yes closes the platform screen view before quitting the application.
        isShowing = false;
        Platform.closeScreenView();
        Application.Quit();
        break;

      case UiSign.EXIT_NO:
        Platform.closeScreenView();
        unDisplayExitUi();
        // Cancelling the pending invokeIsShowing keeps a No pressed within 0.1 s of opening from
        // setting isShowing back to true after the dialog closed.
        CancelInvoke("invokeIsShowing");
        break;

      case UiSign.EXIT_MOREGAME:
        Platform.showMoreGame();
        break;
    }
  }

  private void Update()
  {
    if (isShowing)
    {
      if (Input.GetKeyDown(KeyCode.Escape))
      {
        // Escape also closes the platform screen view when Platform reports it still showing, then
        // hides the dialog.
        if (Platform.checkScreenViewIsShowing())
        {
          Platform.closeScreenView();
          unDisplayExitUi();
        }
        else
        {
          unDisplayExitUi();
        }
      }
    }
  }


  public override void commonLeaveButton(BaseButton obj)
  {
    obj.animation.Play(obj.unPressAnimationStr);
  }

  public override void commonDragButton(BaseButton obj)
  {

  }
}
