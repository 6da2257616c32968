using UnityEngine;

/// <summary>
/// Base of every screen: initializes once, on first open, and by default ignores the back key.
/// </summary>
public abstract class UIBase : MonoBehaviour, IUI
{
    protected bool m_isInitialized;

    /// <summary>
    /// By default a screen needs nothing set up beyond being marked initialized.
    /// </summary>
    public virtual void Initialize()
    {
        m_isInitialized = true;
    }

    /// <summary>
    /// By default closing a screen hides it.
    /// </summary>
    public virtual void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// A screen takes the back key only by overriding this.
    /// </summary>
    public virtual bool OnBackPressed()
    {
        return false;
    }

    /// <summary>
    /// Called when an overlay opened over this screen closes.
    /// </summary>
    public virtual void BackClose()
    {
    }

    /// <summary>
    /// Screens with a higher depth are asked first for the back key.
    /// </summary>
    public virtual int GetDepth()
    {
        return 0;
    }

    public bool IsActive()
    {
        return gameObject.activeSelf;
    }

    protected void checkInitialize()
    {
        if (!m_isInitialized)
        {
            Initialize();
        }
    }
}
