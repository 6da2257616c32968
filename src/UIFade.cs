using System;
using UnityEngine;

/// <summary>
/// Covers the screen in one colour, runs an action while it is covered, then uncovers it.
/// </summary>
public class UIFade : UIBase
{
    Action m_onFadeIn;
    float m_fadeOutTime;

    public void DoFadeInOut(Color _color, float _fadeInTime, Action _onFadeIn, float _fadeOutTime)
    {
        checkInitialize();
        m_onFadeIn = _onFadeIn;
        m_fadeOutTime = _fadeOutTime;

        GetComponent<UI2DSprite>().color = _color;
        gameObject.SetActive(true);
        Invoke("FadeInEnd", _fadeInTime);
    }

    void FadeInEnd()
    {
        m_onFadeIn();
        Invoke("Close", m_fadeOutTime);
    }
}
