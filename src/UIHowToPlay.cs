/*
 * Runs the how-to-play pages as a small state machine. Each Next click advances to the next
 * HowToState and shows the matching page set, and stepping past kEnd closes the panel. While the
 * panel is active, UpdateTouch reschedules itself every 15 seconds to refresh TouchManager's
 * last-touch time. Initialize registers Chartboost interstitial open/close callbacks that show and
 * hide a touch-blocking panel while an ad is up.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using SuperAwesome;
using SuperAwesome.Library.Unity;

public class UIHowToPlay : UIBase
{
	#region Unity Event Function
	

	
	/// <summary>
	/// OnClickNext adds 1 to the value, so the declaration order is the page order and kClose must
	/// stay last.
	/// </summary>
	enum HowToState
	{
		kFirst,
		kSecond,
		kEnd,
		kClose,
	};


    GameObject m_startPageSet;
    GameObject m_endPageSet;
    GameObject m_secondPageSet;

    GameObject m_touchDisabled;

	HowToState m_state;


    public override void Initialize()
    {
        m_touchDisabled = transform.FindChild("TouchDisabledPanel").gameObject;
        m_touchDisabled.SetActive(false);

        m_startPageSet = transform.FindChild("StartPageSet").gameObject;
        m_endPageSet = transform.FindChild("EndPageSet").gameObject;
        m_secondPageSet = transform.FindChild("SecondPageSet").gameObject;


        // These registrations happen only once, in Initialize, so the blocker tracks every later
        // interstitial, not just those shown during the tutorial.
        TMonoSingleton<SPASAdManager>.Instance.ChartShowInterstitialOpenFunc(OpenTouchDisabled);
        TMonoSingleton<SPASAdManager>.Instance.ChartShowInterstitialCloseFunc(CloseTouchDisabled);
        m_isInitialized = true;
        m_state = HowToState.kFirst;


    }

    public void Open()
    {
        checkInitialize();
        gameObject.SetActive(true);

        // Reopening always restarts at the first page, whatever page the tutorial was closed on.
        m_state = HowToState.kFirst;

        m_startPageSet.SetActive(true);
        m_endPageSet.SetActive(false);
        m_secondPageSet.SetActive(false);

        UpdateTouch();
    }

    public void UpdateTouch()
    {
        if (IsActive())
        {
            TMonoSingleton<TouchManager>.Instance.UpdateLastTouchTime();
            // The call runs again through Invoke by method name. Once IsActive is false it no
            // longer schedules itself.
            Invoke("UpdateTouch", 15.0f);
        }
    }

    public override void Close()
    {
        gameObject.SetActive(false);
        // The settings screen's touch input is re-enabled only if it is still open behind the
        // tutorial.
        if (TMonoSingleton<UIManager>.Instance.UISetting.IsActive())
        {
            TMonoSingleton<UIManager>.Instance.UISetting.SetTouchEnable(true);
        }
    }

	public override int GetDepth()
	{
		// Depth 3 puts this panel among the first offered a back press.
		return 3;
	}


	public void OnClickNext()
	{
		TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.ButtonPress);

		m_state = m_state + 1;
		// The clamp keeps extra clicks at kClose. For example, kEnd + 1 gives kClose and closes
		// the panel, and a further click stays at kClose.
		if(m_state > HowToState.kClose)
		{
			m_state = HowToState.kClose;
		}

		StateEvent();
		Debug.Log(m_state);
	}

	public void StateEvent()
	{

		switch(m_state)
		{
		case HowToState.kFirst:
            m_startPageSet.SetActive(true);
            m_secondPageSet.SetActive(false);
            m_endPageSet.SetActive(false); 

                break;
		case HowToState.kSecond:
            m_startPageSet.SetActive(false);
            m_secondPageSet.SetActive(true);
            m_endPageSet.SetActive(false);
           
			break;
		case HowToState.kEnd:
                m_startPageSet.SetActive(false);
                m_secondPageSet.SetActive(false);
                m_endPageSet.SetActive(true); 

                break;
		case HowToState.kClose:
			Close();
			break;

		}

	}

    public void CloseTouchDisabled(ChartboostSDK.CBLocation location)
    {
        m_touchDisabled.SetActive(false);

    }

    public void OpenTouchDisabled(ChartboostSDK.CBLocation location)
    {
        m_touchDisabled.SetActive(true);
    }

	public override bool OnBackPressed ()
	{
		return base.OnBackPressed();
	}

    public void OnDrag(Vector2 delta)
    {
        Debug.Log(delta);
    }
	#endregion



}
