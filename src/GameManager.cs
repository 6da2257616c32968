using UnityEngine;

using SuperAwesome.Library.Unity;

/// <summary>
/// Starts the UI, then runs one game: the chosen mode, the Ready second before Go and the clock.
/// </summary>
public class GameManager : TMonoSingleton<GameManager>
{
    public int m_mode;

    float m_recordTime;
    bool m_isPlaying;

    void Start()
    {
        TMonoSingleton<UIManager>.Instance.Initialize();
    }

    void Update()
    {
        // Game time, so the clock stands still while pause holds the time scale at 0.
        if (m_isPlaying)
        {
            m_recordTime += Time.deltaTime;
            TMonoSingleton<UIManager>.Instance.UIGame.SetRecordTime(m_recordTime);
        }
    }

    public void ModeSelect()
    {
        TMonoSingleton<UIManager>.Instance.UIMode.Close();
        SetGame();
    }

    /// <summary>
    /// Opens the HUD afresh with Ready shown; Go comes a second later and the clock starts then.
    /// </summary>
    public void SetGame()
    {
        Stop();
        m_recordTime = 0.0f;

        UIGame uiGame = TMonoSingleton<UIManager>.Instance.UIGame;
        uiGame.Open();
        uiGame.ReadyActive(true);
        Invoke("StartGame", 1.0f);
    }

    void StartGame()
    {
        UIGame uiGame = TMonoSingleton<UIManager>.Instance.UIGame;
        uiGame.ReadyActive(false);
        uiGame.GoAnimation();
        uiGame.CloseTouchDisabled();
        m_isPlaying = true;
    }

    public void SwapTilesMode()
    {
        TMonoSingleton<UIManager>.Instance.UIGame.ChangeOn(true);
    }

    public void SwapTilesCancel()
    {
        TMonoSingleton<UIManager>.Instance.UIGame.ChangeOn(false);
    }

    /// <summary>
    /// Stops the clock and any start still waiting.
    /// </summary>
    public void Stop()
    {
        m_isPlaying = false;
        CancelInvoke();
    }

    public void Clear()
    {
        m_mode = 0;
        m_recordTime = 0.0f;
    }
}
