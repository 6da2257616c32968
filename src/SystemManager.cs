/*
 * Polls Escape each frame and calls the stored back callback, and hands application pause on to
 * its own callback. Each setter replaces the earlier callback, and an event with no callback set
 * is dropped.
 */
using System;
using UnityEngine;

using SuperAwesome.Library.Unity;

/// <summary>
/// Hands the back key and application pause on to their callbacks, and pauses game time.
/// </summary>
public class SystemManager : TMonoSingleton<SystemManager>
{
    Action m_onBackPress;
    Action<bool> m_onApplicationPause;

    public void SetOnBackPressCallback(Action _callback)
    {
        m_onBackPress = _callback;
    }

    public void SetOnApplicationPauseCallback(Action<bool> _callback)
    {
        m_onApplicationPause = _callback;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && m_onBackPress != null)
        {
            m_onBackPress();
        }
    }

    void OnApplicationPause(bool _pauseStatus)
    {
        if (m_onApplicationPause != null)
        {
            m_onApplicationPause(_pauseStatus);
        }
    }

    /// <summary>
    /// Pause and Resume set the global time scale, which both Time.deltaTime and Invoke timing
    /// follow.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0.0f;
    }

    public void Resume()
    {
        Time.timeScale = 1.0f;
    }
}
