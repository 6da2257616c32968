/*
 * Pause overlay. Open pauses the game through SystemManager, raises the ad flag and replays the
 * character and title tweens from their start. Close resumes play and calls BackClose on
 * UIManager.CurrentUI, so that screen can show its hidden objects again, and this needs CurrentUI
 * set before the pause is first closed. The menu button closes both the pause and the current
 * screen, stops the game and shows an interstitial, while resume and back press just return to
 * play.
 */
using UnityEngine;

using SuperAwesome;
using SuperAwesome.Library.Unity;

public class UIPause : UIBase
{

	
	#region 공통 UI 이벤트 함수
	public override void Initialize()
	{	
		m_isInitialized = true;
	}

    public void Open()
    {
        checkInitialize();

        gameObject.SetActive(true);
        TMonoSingleton<SystemManager>.Instance.Pause();
        TMonoSingleton<SPASAdManager>.Instance.IsNoTouchAdsEnable = true;

        // ResetToBeginning before PlayForward replays each tween from the start on every Open.
        transform.FindChild("CharHead").GetComponent<TweenPosition>().ResetToBeginning();
        transform.FindChild("CharHead").GetComponent<TweenPosition>().PlayForward();

        transform.FindChild("CharHand").GetComponent<TweenPosition>().ResetToBeginning();
        transform.FindChild("CharHand").GetComponent<TweenPosition>().PlayForward();

        transform.FindChild("CharBody").GetComponent<TweenAlpha>().ResetToBeginning();
        transform.FindChild("CharBody").GetComponent<TweenAlpha>().PlayForward();

        transform.FindChild("SpPause").GetComponent<TweenAlpha>().ResetToBeginning();
        transform.FindChild("SpPause").GetComponent<TweenAlpha>().PlayForward();
    }

    public override void Close()
    {
        gameObject.SetActive(false);
        TMonoSingleton<SPASAdManager>.Instance.HideAdMobMiddleBanner();
        TMonoSingleton<SystemManager>.Instance.Resume();
        TMonoSingleton<UIManager>.Instance.CurrentUI.BackClose();
    }

    public override int GetDepth()
	{
		return 3;
	}
	#endregion

	#region 버튼 처리
	public void OnMenuButton()
	{
		// Close runs first, so the game resumes and CurrentUI.BackClose is called before that same
		// UI is closed below.
		Close();
		TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.ButtonPress);

        TMonoSingleton<UIManager>.Instance.CurrentUI.Close();
		TMonoSingleton<GameManager>.Instance.Stop();

		// The flag stays true here, while the resume path sets it back to false.
		TMonoSingleton<SPASAdManager>.Instance.IsNoTouchAdsEnable = true;
		TMonoSingleton<SPASAdManager>.Instance.ShowAdMobInterstisial(true);
    }

	public void OnClickBtResume()
	{
		Close();
		TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.ButtonPress);
		TMonoSingleton<SPASAdManager>.Instance.IsNoTouchAdsEnable = false;
	}
	#endregion

	#region 뒤로 가기 처리
	public override bool OnBackPressed()
	{
		if(IsActive())
		{
            // A back press while paused acts like Resume and is always consumed.
            OnClickBtResume();
			return true;
		}
		
		return false;
	}
	#endregion
}
