/*
 * Exercises the game through Player's text commands and the singletons, then checks screen
 * visibility, label text, transforms, Time and the lines printed to the console. Run swaps
 * Console.Out for a StringWriter so each command's sound, ad and log lines can be asserted on.
 * Play chains the mode picker, a mode button and one second of frames. Private fields such as
 * UIManager's screen list and UIBase's initialized flag are read through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using SuperAwesome.Library.Unity;
using Xunit;

// The engine stand-in is static: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the layout afresh and drives it as the player does.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        // Application.platform is static and one test switches it to IPhonePlayer; xUnit builds a
        // new GameTests for every test, so this resets it before the scene is built.
        Application.platform = RuntimePlatform.Android;
        Player.Load();
    }

    /// <summary>
    /// Each access goes back through Instance: once Load destroys the old scene its objects compare
    /// equal to null, so the cached singleton is replaced by the one in the new scene.
    /// </summary>
    static UIManager UI => TMonoSingleton<UIManager>.Instance;
    static GameManager Game => TMonoSingleton<GameManager>.Instance;
    static SPASAdManager Ads => TMonoSingleton<SPASAdManager>.Instance;
    /// <summary>
    /// Paths are relative to "UI Root"; Player.Find walks children whether shown or hidden, so
    /// hidden objects can still be checked through activeSelf.
    /// </summary>
    static GameObject At(string _path) => Player.Find("UI Root/" + _path);
    static string Label(string _path) => At("UIGame/" + _path).GetComponent<UILabel>().text;
    /// <summary>
    /// Joins the minute and second labels, for example "00:02".
    /// </summary>
    static string Clock => Label("GameBoard/GameLbPanel/LbRecord/LbMinute") + ":" + Label("GameBoard/GameLbPanel/LbRecord/LbSecond");
    static GameObject Character => At("UIGame/GameBoard/SetExitObjects");

    /// <summary>Runs the player's commands and returns what they printed.</summary>
    static string Run(params string[] _lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Unlike Player.Main, nothing here catches, so an exception from any command fails the
        // test; the finally puts the real console back either way.
        Console.SetOut(output);
        try
        {
            Array.ForEach(_lines, Player.Run);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>Picks a mode and waits the Ready second, so Go has passed and the clock runs.</summary>
    static string Play(int _mode)
    {
        // Mode buttons open up to one above bestMode, so mode - 1 makes the chosen mode the
        // highest one open. The wait runs eight 0.125-second frames; time reaches 1.0 in the last,
        // when the one-second Invoke queued at time 0 is due, so Go has fired.
        TMonoSingleton<UserManager>.Instance.userProperty.bestMode = _mode - 1;
        return Run("UI Root/UIMode Open", "UI Root/UIMode/Mode" + _mode + "/Button onClick", "wait 1");
    }

    /// <summary>
    /// The expected depths show UIManager's private list holding three screens above depth 0,
    /// highest first. After Start only the title is initialized and shown.
    /// </summary>
    [Fact]
    public void StartFindsTheElevenScreensByDepthWithTheTitleInitialized()
    {
        List<IUI> screens = (List<IUI>)typeof(UIManager).GetField("m_uiList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UI);
        Assert.Equal(11, screens.Distinct().Count());
        Assert.Equal(new[] { 3, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0 }, screens.Select(screen => screen.GetDepth()));
        Assert.True((bool)typeof(UIBase).GetField("m_isInitialized", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UI.UITitle));
        Assert.True(UI.UITitle.IsActive());
        Assert.False(UI.UIGame.IsActive());
    }

    /// <summary>
    /// After Play the HUD is up; the first back opens pause over it, the second closes pause alone
    /// and leaves the HUD shown.
    /// </summary>
    [Fact]
    public void BackClosesOnlyTheTopmostScreen()
    {
        Play(3);
        Run("back");
        Assert.True(UI.UIPause.IsActive());
        Run("back");
        Assert.False(UI.UIPause.IsActive());
        Assert.True(UI.UIGame.IsActive());
    }

    /// <summary>
    /// Lists all eleven screens, the same count the start test expects.
    /// </summary>
    [Fact]
    public void CloseAllHidesEveryScreen()
    {
        Play(3);
        UI.CloseAll();
        Assert.DoesNotContain(new UIBase[] { UI.UITitle, UI.UIFade, UI.UIPause, UI.UIGameService, UI.UISetting, UI.UIGame, UI.UIMode, UI.UIResult, UI.UIStore, UI.UIExit, UI.UIHowToPlay }, screen => screen.IsActive());
    }

    /// <summary>
    /// The mode is set to 5 before each pass so its reset to 0 shows for both the back key and the
    /// picker's back button.
    /// </summary>
    [Fact]
    public void ModePickerClosesAndClearsTheModeByBackOrItsButton()
    {
        foreach (string close in new[] { "back", "UI Root/UIMode OnButtonBack" })
        {
            Game.m_mode = 5;
            Run("UI Root/UIMode Open", close);
            Assert.False(UI.UIMode.IsActive());
            Assert.Equal(0, Game.m_mode);
        }
    }

    /// <summary>
    /// With bestMode 4, Mode5 is unlocked and Mode6 locked. Tapping the locked button prints
    /// nothing, not even the press sound, and leaves the picker open; Mode5 plays the sound, stores
    /// 5 and swaps the picker for the HUD.
    /// </summary>
    [Fact]
    public void ModeButtonsOpenUpToOneAboveTheBestModeAndOnlyThoseStart()
    {
        TMonoSingleton<UserManager>.Instance.userProperty.bestMode = 4;
        Run("UI Root/UIMode Open");
        Assert.False(At("UIMode/Mode5/Button/Locked").activeSelf);
        Assert.True(At("UIMode/Mode6/Button/Locked").activeSelf);

        Assert.Equal("", Run("UI Root/UIMode/Mode6/Button onClick"));
        Assert.True(UI.UIMode.IsActive());

        Assert.Contains("sound: ButtonPress", Run("UI Root/UIMode/Mode5/Button onClick"));
        Assert.Equal(5, Game.m_mode);
        Assert.False(UI.UIMode.IsActive());
        Assert.True(UI.UIGame.IsActive());
    }

    /// <summary>
    /// Play(8) lowers bestMode to 7 to open mode 8; the HUD then shows 0 moves, the ground at y
    /// 1.0, head sprite title02_8 and a hand tint of 133/109/100 out of 255, and UIManager reports
    /// the HUD as current.
    /// </summary>
    [Fact]
    public void HudOpensForTheModeItIsGiven()
    {
        Play(8);
        Assert.Equal("0", Label("GameBoard/GameLbPanel/LbMove"));
        Assert.Equal(1.0f, At("UIGame/Ground").transform.position.y, 5);
        Assert.Equal("title02_8", At("UIGame/GameBoard/SetExitObjects/CharHead").GetComponent<UI2DSprite>().sprite2D.name);
        UI2DSprite hand = At("UIGame/GameBoard/SetExitObjects/CharHand").GetComponent<UI2DSprite>();
        Assert.Equal(new Color(133f / 255f, 109f / 255f, 100f / 255f), hand.color);
        Assert.Same(UI.UIGame, UI.CurrentUI);

        // A mode outside 3 to 8 keeps the tint the hand had.
        Game.m_mode = 9;
        UI.UIGame.SetCharHandColor();
        Assert.Equal(new Color(133f / 255f, 109f / 255f, 100f / 255f), hand.color);
    }

    /// <summary>
    /// The touch blocker stays up through Ready. Over wait 3, StartGame runs in the frame reaching
    /// 1.0 and Update counts that frame too, so 17 frames of 0.125 give 2.125 seconds, shown as
    /// 00:02. Pause sets the time scale to 0, so deltaTime is 0 and five more seconds add nothing.
    /// </summary>
    [Fact]
    public void HudShowsMovesTimeSwapsAndPress()
    {
        Run("UI Root/UIMode Open", "UI Root/UIMode/Mode3/Button onClick");
        Assert.True(At("UIGame/TouchDisabled").activeSelf);
        Run("wait 3");
        Assert.False(At("UIGame/TouchDisabled").activeSelf);
        Assert.Equal("00:02", Clock);
        Run("UI Root/UIGame OnClickBtPause", "wait 5");
        Assert.Equal("00:02", Clock);

        // 125.7 seconds is 2 minutes 5.7 seconds and reads 02:05, the fraction dropped; a
        // four-digit move count shrinks the label from 26 to 18, and Open puts 26 back.
        UI.UIGame.SetRecordTime(125.7f);
        Assert.Equal("02:05", Clock);
        UI.UIGame.SetMove(1000);
        Assert.Equal(18, At("UIGame/GameBoard/GameLbPanel/LbMove").GetComponent<UILabel>().fontSize);
        UI.UIGame.Open();
        Assert.Equal(26, At("UIGame/GameBoard/GameLbPanel/LbMove").GetComponent<UILabel>().fontSize);
        UI.UIGame.SetSwapTilesLabel(7);
        Assert.Equal("7", Label("LbMagicNum"));
        UI.UIGame.SetPressIconActive(true);
        Assert.True(At("UIGame/GameBoard/IconPress").activeSelf);
    }

    /// <summary>
    /// Tweens here end at once and send their completion message, so one second after the click Go
    /// has sounded, reached scale 1 and been hidden along with Ready's background.
    /// </summary>
    [Fact]
    public void ReadyThenGoScalesInShakesAndHides()
    {
        Run("UI Root/UIMode Open", "UI Root/UIMode/Mode3/Button onClick");
        Assert.True(At("UIGame/SpReady").activeSelf);
        Assert.Contains("sound: Go", Run("wait 1"));
        Assert.False(At("UIGame/SpReady").activeSelf);
        Assert.Equal(new Vector3(1f, 1f, 1f), At("UIGame/SpGo").transform.localScale);
        Assert.False(At("UIGame/SpGo").activeSelf);
        Assert.False(At("UIGame/SpReadyBg").activeSelf);
    }

    /// <summary>
    /// While the swap panel is open, back closes that panel instead of opening pause.
    /// </summary>
    [Fact]
    public void SwapModeTakesBackInsteadOfPause()
    {
        Play(3);
        Run("UI Root/UIGame OnClickSwapTiles");
        Assert.True(At("UIGame/UIChange").activeSelf);
        Run("back");
        Assert.False(At("UIGame/UIChange").activeSelf);
        Assert.False(UI.UIPause.IsActive());
    }

    /// <summary>
    /// Pause hides the character, freezes time and turns the no-touch ads flag on; resume undoes
    /// all three.
    /// </summary>
    [Fact]
    public void PauseStopsTimeAndHidesTheCharacterUntilResumed()
    {
        Play(3);
        Run("UI Root/UIGame OnClickBtPause");
        Assert.True(UI.UIPause.IsActive());
        Assert.False(Character.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Ads.IsNoTouchAdsEnable);

        Run("UI Root/UIPause OnClickBtResume");
        Assert.False(UI.UIPause.IsActive());
        Assert.True(Character.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Ads.IsNoTouchAdsEnable);
    }

    /// <summary>
    /// Leaving through the pause menu, then two seconds of frames, ends with neither pause nor HUD
    /// shown, the clock cleared to 00:00 and no-touch ads still on.
    /// </summary>
    [Fact]
    public void PauseMenuLeavesTheGame()
    {
        Play(3);
        Run("UI Root/UIGame OnClickBtPause", "UI Root/UIPause OnMenuButton", "wait 2");
        Assert.False(UI.UIPause.IsActive());
        Assert.False(UI.UIGame.IsActive());
        Assert.Equal("00:00", Clock);
        Assert.True(Ads.IsNoTouchAdsEnable);
    }

    /// <summary>
    /// With no interstitial loaded, reset prints no ad line and hides the HUD; two 0.125 frames
    /// later it is back with 0 moves and Ready shown. With one loaded, reset shows it, uses it up
    /// and opens pause.
    /// </summary>
    [Fact]
    public void ResetReopensTheHudAfterTheFadeAndShowsALoadedAdFirst()
    {
        Play(3);
        UI.UIGame.SetMove(5);
        Assert.DoesNotContain("ad:", Run("UI Root/UIGame OnClickReSet"));
        Assert.False(UI.UIGame.IsActive());
        Run("wait 0.25");
        Assert.True(UI.UIGame.IsActive());
        Assert.Equal("0", Label("GameBoard/GameLbPanel/LbMove"));
        Assert.True(At("UIGame/SpReady").activeSelf);

        Ads.LoadInterstitial();
        Assert.Contains("ad: AdMob interstitial shown", Run("UI Root/UIGame OnClickReSet"));
        Assert.True(UI.UIPause.IsActive());
        Assert.False(Ads.IsInterstitalLoaded());
    }

    /// <summary>
    /// The animator is disabled first so that OpenExclam turning it on can be seen.
    /// </summary>
    [Fact]
    public void ExclamationDrivesTheMagicButtonAnimator()
    {
        Play(3);
        Animator animator = At("UIGame/BtMagic").GetComponent<Animator>();
        animator.enabled = false;
        UI.UIGame.OpenExclam();
        Assert.True(At("UIGame/SpExclam").activeSelf);
        Assert.True(animator.enabled);
        UI.UIGame.CloseExclam();
        Assert.False(At("UIGame/SpExclam").activeSelf);
        Assert.False(animator.enabled);
    }

    /// <summary>
    /// UISetting starts shown with touch blocked, so closing the guide can be seen to lift it. 120
    /// frames make time exactly 15, and the matching last touch time shows the guide refreshes it
    /// while open; once closed, 30 more seconds leave it at 15. The Chartboost open and close
    /// callbacks raise and drop the guide's own blocker, and after two more taps of Next past the
    /// end page the guide is closed.
    /// </summary>
    [Fact]
    public void HowToPlayStepsThreePagesAndKeepsTouchAlive()
    {
        At("UISetting").SetActive(true);
        UI.UISetting.SetTouchEnable(false);
        Run("UI Root/UIHowToPlay Open", "wait 15");
        Assert.Equal(15f, TMonoSingleton<TouchManager>.Instance.m_lastTouchTime);

        Ads.DidDisplayInterstitial(new ChartboostSDK.CBLocation());
        Assert.True(At("UIHowToPlay/TouchDisabledPanel").activeSelf);
        Ads.DidDismissInterstitial(new ChartboostSDK.CBLocation());
        Assert.False(At("UIHowToPlay/TouchDisabledPanel").activeSelf);

        Run("UI Root/UIHowToPlay OnClickNext");
        Assert.True(At("UIHowToPlay/SecondPageSet").activeSelf);
        Run("UI Root/UIHowToPlay OnClickNext");
        Assert.True(At("UIHowToPlay/EndPageSet").activeSelf);
        Assert.False(At("UIHowToPlay/SecondPageSet").activeSelf);
        Run("UI Root/UIHowToPlay OnClickNext", "UI Root/UIHowToPlay OnClickNext", "wait 30");
        Assert.False(UI.UIHowToPlay.IsActive());
        Assert.False(At("UISetting/TouchDisabledPanel").activeSelf);
        Assert.Equal(15f, TMonoSingleton<TouchManager>.Instance.m_lastTouchTime);
    }

    /// <summary>
    /// Android shows only the Android buttons. The platform is switched before reloading so the new
    /// scene is built under IPhonePlayer, and the board buttons then print Game Center lines
    /// through GameServiceManager.
    /// </summary>
    [Fact]
    public void GameServiceShowsThePlatformsButtonsAndOpensItsBoards()
    {
        Run("UI Root/UIGameService Open");
        Assert.True(At("UIGameService/BtAndroidLeaderboards").activeSelf);
        Assert.False(At("UIGameService/BtIosLeaderboards").activeSelf);

        Application.platform = RuntimePlatform.IPhonePlayer;
        Player.Load();
        string output = Run("UI Root/UIGameService Open", "UI Root/UIGameService OnClickBtLeaderboard", "UI Root/UIGameService OnClickBtAcheievement");
        Assert.True(At("UIGameService/BtIosAchievements").activeSelf);
        Assert.False(At("UIGameService/BtAndroidAchievements").activeSelf);
        Assert.Contains("Game Center: leaderboards would open", output);
        Assert.Contains("Game Center: achievements would open", output);
    }
}
