// Stand-in for the ad services (AdMob and Chartboost), not a real ad network: no interstitial is
// loaded unless a test's own call loads one; showing one prints it and uses it up.
using System;
using UnityEngine;
using ChartboostSDK;
using SuperAwesome.Library.Unity;

public class SPASAdManager : TMonoSingleton<SPASAdManager>
{
    bool m_isInterstitialLoaded;
    Action<CBLocation> m_onChartInterstitialOpen;
    Action<CBLocation> m_onChartInterstitialClose;

    public bool IsNoTouchAdsEnable;

    /// <summary>For tests only: an AdMob interstitial has arrived.</summary>
    public void LoadInterstitial()
    {
        m_isInterstitialLoaded = true;
    }

    public bool IsInterstitalLoaded()
    {
        return m_isInterstitialLoaded;
    }

    public void ShowAdMobInterstisial(bool _isShow)
    {
        if (m_isInterstitialLoaded)
        {
            m_isInterstitialLoaded = false;
            Debug.Log("ad: AdMob interstitial shown");
        }
    }

    /// <summary>No banner is ever shown by this stand-in, so there is nothing to hide.</summary>
    public void HideAdMobMiddleBanner() { }

    public void ChartShowInterstitialOpenFunc(Action<CBLocation> _callback)
    {
        m_onChartInterstitialOpen = _callback;
    }

    public void ChartShowInterstitialCloseFunc(Action<CBLocation> _callback)
    {
        m_onChartInterstitialClose = _callback;
    }

    /// <summary>What the Chartboost SDK calls when its interstitial opens; tests raise it.</summary>
    public void DidDisplayInterstitial(CBLocation _location)
    {
        m_onChartInterstitialOpen?.Invoke(_location);
    }

    /// <summary>What the Chartboost SDK calls when its interstitial closes; tests raise it.</summary>
    public void DidDismissInterstitial(CBLocation _location)
    {
        m_onChartInterstitialClose?.Invoke(_location);
    }
}
