/*
 * Shows the leaderboard and achievement buttons for the running platform and forwards their clicks
 * to GameServiceManager. Initialize hides the iOS buttons first. On Android it shows the Android
 * pair. On iPhone it shows the iOS pair and hides the Android one. On any other platform the
 * Android buttons keep whatever state the scene gave them. GetDepth places this panel in
 * UIManager's back-press order.
 */
using UnityEngine;

using SuperAwesome;
using SuperAwesome.Library.Unity;

public class UIGameService : UIBase {
	
	#region 공통 UI 이벤트 함수
	public override void Initialize()
	{
		m_isInitialized = true;

        transform.FindChild("BtIosLeaderboards").gameObject.SetActive(false);
        transform.FindChild("BtIosAchievements").gameObject.SetActive(false);

        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                transform.FindChild("BtAndroidLeaderboards").gameObject.SetActive(true);
                transform.FindChild("BtAndroidAchievements").gameObject.SetActive(true);

                transform.FindChild("BtIosLeaderboards").gameObject.SetActive(false);
                transform.FindChild("BtIosAchievements").gameObject.SetActive(false);
                break;
            case RuntimePlatform.IPhonePlayer:
                transform.FindChild("BtIosLeaderboards").gameObject.SetActive(true);
                transform.FindChild("BtIosAchievements").gameObject.SetActive(true);

                transform.FindChild("BtAndroidLeaderboards").gameObject.SetActive(false);
                transform.FindChild("BtAndroidAchievements").gameObject.SetActive(false);
                break;
        }
	}
	
	public override bool OnBackPressed()
	{
		// This adds nothing to the base behavior.
		return base.OnBackPressed ();
	}
    public void Open()
    {
        checkInitialize();
        gameObject.SetActive(true);
    }
    public override void Close()
	{
		// The click sound plays on every Close, including when UIManager.CloseAll closes this
		// panel.
		TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.ButtonPress);
		gameObject.SetActive(false);
	}
	public override int GetDepth()
	{
		// Depth 2 puts this panel after the depth-3 panels when UIManager hands out back presses.
		return 2;
	}
	#endregion

    #region 게임 서비스 버튼 이벤트 함수
    public void OnClickBtLeaderboard()
    {
        TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.ButtonPress);
        TMonoSingleton<GameServiceManager>.Instance.ShowLeaderBoardsUI();

    }
    public void OnClickBtAcheievement()
    {
        TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.ButtonPress);
        TMonoSingleton<GameServiceManager>.Instance.ShowAchivmentsUI();
    }
    #endregion
}
