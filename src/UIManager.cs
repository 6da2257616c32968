/*
 * Finds every UI panel under "UI Root" at start, keeps references to them for other code through
 * read-only properties, and lists them for broadcast calls. The list is sorted by GetDepth,
 * highest first, so a back press from SystemManager goes to the deepest panels first and stops at
 * the first one that handles it. Only UITitle is initialized here. The Open methods of the other
 * panels call checkInitialize themselves. CurrentUI is left for screens to set, and UIPause reads
 * it on close.
 */
using UnityEngine;
using System.Collections.Generic;

using SuperAwesome.Library.Unity;

using SuperAwesome;



public class UIManager : TMonoSingleton<UIManager> 
{

    #region 멤버 변수(Member Variable)
    UITitle m_uiTitle;
    public UITitle UITitle
    {
        get { return m_uiTitle; }
    }

    UIFade m_uiFade;
    public UIFade UIFade
    {
        get { return m_uiFade; }
    }

    UIPause m_uiPause;
    public UIPause UIPause
    {
        get { return m_uiPause; }
    }

    UIExit m_uiExit;
    public UIExit UIExit
    {
        get { return m_uiExit; }
    }

    UIGameService m_uiGameService;

    public UIGameService UIGameService
    {
        get { return m_uiGameService; }
    }

    UIGame m_uiGame;
    public UIGame UIGame
    {
        get { return m_uiGame; }
    }

    UIMode m_uiMode;
    public UIMode UIMode
    {
        get { return m_uiMode; }
    }

    UISetting m_uiSetting;
    public UISetting UISetting
    {
        get { return m_uiSetting; }
    }

    UIResult m_uiResult;
    public UIResult UIResult
    {
        get { return m_uiResult; }
    }

    UIStore m_uiStore;
    public UIStore UIStore
    {
        get { return m_uiStore; }
    }

    public UIHowToPlay m_uiHowToPlay;
    public UIHowToPlay UIHowToPlay
    {
        get { return m_uiHowToPlay; }
    }

    /// <summary>
    /// Null after Initialize until a screen sets it, for example UIGame.Open.
    /// </summary>
    public IUI CurrentUI;

    Transform m_uiRoot;

    /// <summary>
    /// Sorted by descending depth in Initialize. Both OnBackPressed and CloseAll walk it in that
    /// order.
    /// </summary>
    List<IUI> m_uiList;


    #endregion

    UI2DSprite m_mainBg;

    Object m_backPressedLock;

    // Use this for initialization
    public override void Initialize () {

        m_uiList = new List<IUI>();

        m_uiRoot = GameObject.Find("UI Root").transform;


        m_uiTitle = m_uiRoot.FindChild("UITitle").GetComponent<UITitle>();
        // Only the title is initialized eagerly. Each other panel initializes on its first Open.
        m_uiTitle.Initialize();
        m_uiList.Add(m_uiTitle);


        m_uiFade = m_uiRoot.FindChild("UIFade").GetComponent<UIFade>();
        m_uiList.Add(m_uiFade);

        m_uiPause = m_uiRoot.FindChild("UIPause").GetComponent<UIPause>();
        m_uiList.Add(m_uiPause);

        m_uiGameService = m_uiRoot.FindChild("UIGameService").GetComponent<UIGameService>();
        m_uiList.Add(m_uiGameService);

        m_uiSetting = m_uiRoot.FindChild("UISetting").GetComponent<UISetting>();
        m_uiList.Add(m_uiSetting);

        m_uiGame = m_uiRoot.FindChild("UIGame").GetComponent<UIGame>();
        m_uiList.Add(m_uiGame);

        m_uiMode = m_uiRoot.FindChild("UIMode").GetComponent<UIMode>();
        m_uiList.Add(m_uiMode);

        m_uiResult = m_uiRoot.FindChild("UIResult").GetComponent<UIResult>();
        m_uiList.Add(m_uiResult);

        m_uiStore = m_uiRoot.FindChild("UIStore").GetComponent<UIStore>();
        m_uiList.Add(m_uiStore);


        m_uiExit = m_uiRoot.FindChild("UIExit").GetComponent<UIExit>();
        m_uiList.Add(m_uiExit);

        m_uiHowToPlay = m_uiRoot.FindChild("UIHowToPlay").GetComponent<UIHowToPlay>();
        m_uiList.Add(m_uiHowToPlay);
        

        // The comparison y - x sorts high depths first, so depth-3 panels come before depth 2.
        // List.Sort is not stable, so panels with equal depth may end up in any order.
        m_uiList.Sort((IUI x, IUI y) => y.GetDepth() - x.GetDepth());

        CurrentUI = null;

        // Back presses and application pause events from SystemManager reach this manager through
        // these callbacks.
        TMonoSingleton<SystemManager>.Instance.SetOnBackPressCallback(OnBackPressed);
        TMonoSingleton<SystemManager>.Instance.SetOnApplicationPauseCallback(OnApplicationPauseCallback);
        }

	public void CloseAll()
	{
		foreach(IUI ui in m_uiList)
		{
			ui.Close();
		}
	}

	public void OnBackPressed()
	{
        foreach(IUI ui in m_uiList)
        {
            // The loop stops at the first panel that returns true, so lower-depth panels never see
            // a press that was already handled.
            if (ui.OnBackPressed())
            {
                break;
            }
        }
	}

	public void OnApplicationPauseCallback(bool pauseStatus)
	{
	}
}
