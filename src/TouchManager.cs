using UnityEngine;

using SuperAwesome.Library.Unity;

/// <summary>
/// Keeps when the player last touched the screen, so idle time can be told.
/// </summary>
public class TouchManager : TMonoSingleton<TouchManager>
{
    public float m_lastTouchTime;

    public void UpdateLastTouchTime()
    {
        m_lastTouchTime = Time.time;
    }
}
