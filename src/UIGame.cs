/*
 * Drives the in-game HUD: move counter, elapsed-time labels, swap-tile count and mode, the touch
 * blocker and the Ready/Go intro. Initialize caches child objects by hierarchy path, and Open
 * resets the labels and lays the screen out for GameManager.m_mode, which is read for the ground
 * height, head sprite and hand color. During play the Set* methods push values into the labels.
 * The Go intro is a chain of iTween callbacks: GoAnimation, then GoShakeAniamtion, then
 * GoDisAppear. m_isSwapMode is set by ChangeOn and read by OnBackPressed, so a back press cancels
 * swap mode before it can open the pause screen.
 */
using UnityEngine;
using SuperAwesome;
using SuperAwesome.Library.Unity;

public class UIGame : UIBase
{
    const int m_charNum = 6;

    UILabel   m_lbMove;
    UILabel   m_lbMinute;
    UILabel   m_lbSecond;

    GameObject m_SpReady;
    GameObject m_SpGo;
    GameObject m_SpReadyBg;

    UILabel   m_lbSwapTilesNum;

    UIButton   m_touchDisabled;

    GameObject m_imgClear;

    GameObject m_groundBox;
    GameObject m_uiChange;

    GameObject m_IconPress;

    UI2DSprite m_charHand;

    GameObject m_spExclam;

    /// <summary>
    /// True while the swap-tiles overlay is shown. It is set only through ChangeOn and cleared on
    /// Initialize and Open.
    /// </summary>
    bool m_isSwapMode;

    #region 공통 퍼블릭 함수
    public override void Initialize()
    {
        // Every path below must match the prefab hierarchy, since a missing child makes FindChild
        // return null and the access throws.
        m_groundBox = transform.FindChild("Ground").gameObject;

        m_lbMove = transform.FindChild("GameBoard/GameLbPanel/LbMove").GetComponent<UILabel>();
        m_lbSecond = transform.FindChild("GameBoard/GameLbPanel/LbRecord/LbSecond").GetComponent<UILabel>();
        m_lbMinute = transform.FindChild("GameBoard/GameLbPanel/LbRecord/LbMinute").GetComponent<UILabel>();
        m_lbSwapTilesNum = transform.FindChild("LbMagicNum").GetComponent<UILabel>();

        m_IconPress = transform.FindChild("GameBoard/IconPress").gameObject;

        m_touchDisabled = transform.FindChild("TouchDisabled").GetComponent<UIButton>();
        m_uiChange = transform.FindChild("UIChange").gameObject;
        m_SpReady = transform.FindChild("SpReady").gameObject;
        m_SpGo = transform.FindChild("SpGo").gameObject;
        m_SpReadyBg = transform.FindChild("SpReadyBg").gameObject;

        m_charHand = transform.FindChild("GameBoard/SetExitObjects/CharHand").GetComponent<UI2DSprite>();





        m_spExclam = transform.FindChild("SpExclam").gameObject;

        m_isSwapMode = false;

        m_isInitialized = true;
    }

    public void Open()
    {
        checkInitialize();

        gameObject.SetActive(true);

        m_IconPress.SetActive(false);

        m_lbMove.text = "0";
        m_lbMinute.text = "00";
        m_lbSecond.text = "00";
        m_lbMove.fontSize = 26;


        // The blocker stays up from Open until CloseTouchDisabled is called, so input cannot reach
        // the board during the intro.
        m_touchDisabled.gameObject.SetActive(true);
        m_uiChange.SetActive(false);

        // The ground rises 0.2 units per mode above 3. Mode 3 gives y = 0, mode 5 gives 0.4 and
        // mode 8 gives 1.0.
        m_groundBox.transform.position = new Vector3(0.0f, 0.2f*(TMonoSingleton<GameManager>.Instance.m_mode -3), 0.0f);

        // SpGo starts at double scale so GoAnimation can shrink it to 1 for the pop-in effect.
        m_SpGo.transform.localScale = new Vector3(2, 2,1);
        m_SpGo.SetActive(false);
        m_SpReadyBg.SetActive(true);

        // The sprite is loaded by name built from the mode, so mode 4 loads "title02_4" from
        // Resources.
        transform.FindChild("GameBoard/SetExitObjects/CharHead").GetComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("title02_" + TMonoSingleton<GameManager>.Instance.m_mode);
        SetCharHandColor();
        m_isSwapMode = false;
        // UIPause.Close calls BackClose on CurrentUI, so registering here routes the resume back
        // to CharAppear.
        TMonoSingleton<UIManager>.Instance.CurrentUI = this;
    }

    public void SetCharHandColor()
    {
        // Component values are divided by 255 to fit Color's 0–1 range. Modes outside 3–8 leave
        // the hand's previous color unchanged.
        switch (TMonoSingleton<GameManager>.Instance.m_mode)
        {
            case 3:
                m_charHand.color = new Color(255.0f / 255.0f, 118.0f / 255.0f, 144.0f / 255.0f);
                break;
            case 4:
                m_charHand.color = new Color(150.0f / 255.0f, 209.0f / 255.0f, 81.0f / 255.0f);
                break;
            case 5:
                m_charHand.color = new Color(245.0f / 255.0f, 152.0f / 255.0f, 69.0f / 255.0f);
                break;
            case 6:
                m_charHand.color = new Color(80.0f / 255.0f, 198.0f / 255.0f, 232.0f / 255.0f);
                break;
            case 7:
                m_charHand.color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
                break;
            case 8:
                m_charHand.color = new Color(133.0f / 255.0f, 109.0f / 255.0f, 100.0f / 255.0f);
                break;
        }
    }

    public override void Close()
    {
        checkInitialize();

        // This stops running iTween animations as the screen hides.
        iTween.Stop();
        gameObject.SetActive(false);
    }

    public void SetMove(int _moveCount)
    {
        // Counts of 1000 or more switch to the smaller font. Only Open restores size 26, so the
        // font stays small for the rest of that game.
        if (_moveCount > 999)
        {
            m_lbMove.fontSize = 18;
        }

        m_lbMove.text = _moveCount.ToString();
    }

    public void SetRecordTime(float _recordTime)
    {
        // The time is truncated to whole seconds. For example, 125.7 gives 125, which shows "02"
        // minutes and "05" seconds. "{0:00}" sets only a minimum width, so 100 minutes or more
        // shows three digits.
        m_lbSecond.text = string.Format("{0:00}", ((int)_recordTime % 60));
        m_lbMinute.text = string.Format("{0:00}", (int)_recordTime / 60);
    }

    public void CloseTouchDisabled()
    {
        m_touchDisabled.gameObject.SetActive(false);
    }

    public override bool OnBackPressed()
    {

        // Returning true stops UIManager from offering the press to lower-depth UIs. An inactive
        // game screen returns false.
        if (IsActive())
        {
            if (m_isSwapMode)
            {
                OnClickSwapTilesCancel();
            }
            else
            {
                CharDisAppear();
                TMonoSingleton<UIManager>.Instance.UIPause.Open();
                
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Called by UIPause.Close through CurrentUI to show the character objects that the back press
    /// or pause button hid.
    /// </summary>
    public override void BackClose()
    {
        CharAppear();

    }
    #endregion



    public void ReadyActive(bool _isActive)
    {
        m_SpReady.SetActive(_isActive);
    }

    public void GoAnimation()
    {
        TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.Go);
        m_SpGo.SetActive(true);
        // oncomplete names the next method as a string that iTween invokes on this gameObject, so
        // renaming GoShakeAniamtion breaks the chain.
        iTween.ScaleTo(m_SpGo, iTween.Hash("x", 1f, "y", 1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCirc,"oncomplete","GoShakeAniamtion","oncompletetarget",this.gameObject ) );
    }

    public void GoShakeAniamtion()
    {
        // The main camera is shaken, not the sprite. GoDisAppear runs when the shake finishes.
        iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("x", 0.1f, "y", 0.1f,"time",0.3f,"easetype", iTween.EaseType.linear, "oncomplete", "GoDisAppear", "oncompletetarget", this.gameObject));
    }

    public void GoDisAppear()
    {
        m_SpGo.SetActive(false);
        m_SpReadyBg.SetActive(false);
    }

    public void CharDisAppear()
    {
        transform.FindChild("GameBoard/SetExitObjects").gameObject.SetActive(false);
    }

    public void CharAppear()
    {
        transform.FindChild("GameBoard/SetExitObjects").gameObject.SetActive(true);
    }

    public void OpenPause()
    {
        TMonoSingleton<UIManager>.Instance.UIPause.Open();
    }
    public void SetSwapTilesLabel(int _num)
    {
        m_lbSwapTilesNum.text = _num.ToString();
    }

    public void SetPressIconActive(bool _isActive)
    {
        m_IconPress.SetActive(_isActive);
    }

    public void ChangeOn(bool _isOn)
    {
        m_isSwapMode = _isOn;
        m_uiChange.SetActive(_isOn);
    }

    #region 게임 UI 버튼 이벤트
    /// <summary>
    /// When an interstitial is loaded, the ad is shown and the pause screen is opened first. Then
    /// the screen always closes and the fade is started with SetGame passed as its callback.
    /// </summary>
    public void OnClickReSet()
    {
        if (TMonoSingleton<SPASAdManager>.Instance.IsInterstitalLoaded())
        {
            TMonoSingleton<SPASAdManager>.Instance.ShowAdMobInterstisial(true);

            TMonoSingleton<UIManager>.Instance.UIPause.Open();
        }

        Close();
        TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.ButtonPress);
        TMonoSingleton<UIManager>.Instance.UIFade.DoFadeInOut(new Color(255.0f / 255.0f, 252.0f / 255.0f, 236.0f / 255.0f), 0.2f, TMonoSingleton<GameManager>.Instance.SetGame, 0.2f);
    }

    public void OnClickSwapTiles()

    {
		TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.ButtonPress);

        // The flag and overlay are not set here. ChangeOn updates them when GameManager calls it.
        TMonoSingleton<GameManager>.Instance.SwapTilesMode();
    }

    public void OnClickSwapTilesCancel()
    {
        TMonoSingleton<GameManager>.Instance.SwapTilesCancel();
    }

    public void OnClickBtPause()
    {
        TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.ButtonPress);

        // This does the same as CharDisAppear. The objects return through BackClose when the pause
        // closes.
        transform.FindChild("GameBoard/SetExitObjects").gameObject.SetActive(false);
        
        TMonoSingleton<UIManager>.Instance.UIPause.Open();
    }


    public void OpenExclam()
    {
        // The activeSelf guard makes repeated calls do nothing, so the BtMagic animator is toggled
        // only when the exclamation state really changes.
        if (!m_spExclam.activeSelf)
        {
            transform.FindChild("BtMagic").GetComponent<Animator>().enabled = true;
            m_spExclam.SetActive(true);
        }
    }
    public void CloseExclam()
    {
        if (m_spExclam.activeSelf)
        {
            transform.FindChild("BtMagic").GetComponent<Animator>().enabled = false;
            m_spExclam.SetActive(false);
        }

    }
    #endregion

}
