/*
 * Mode-selection screen. Leaving it by back press or the back button closes the panel and calls
 * GameManager.Clear.
 */
using UnityEngine;

using SuperAwesome.Library.Unity;

public class UIMode : UIBase
{
    public override void Initialize()
    {
        m_isInitialized = true;
    }

    public void Open()
    {
        checkInitialize();
        gameObject.SetActive(true);
    }

    public override void BackClose()
    {
        // Shows the Panel/SetExitObjects objects again when an overlay closes over this screen.
        transform.FindChild("Panel/SetExitObjects").gameObject.SetActive(true);
    }

    public override bool OnBackPressed()
    {
        // When the screen is active it consumes the press, closes and clears the game. When
        // inactive it lets the press pass.
        if(IsActive())
        {
            Close();
            TMonoSingleton<GameManager>.Instance.Clear();
            
            return true;
        }

        return false;
    }

    public override void Close()
    {
        gameObject.SetActive(false);

    }

    public void OnButtonBack()
    {
        Close();
        TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.ButtonPress);
        TMonoSingleton<GameManager>.Instance.Clear();
    }

}
