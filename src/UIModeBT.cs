/*
 * One mode button on the selection screen. Awake derives the mode number from the parent's name,
 * then shows the button locked with a greyed hand and disabled animation and scaling. OnEnable
 * unlocks it when the player's best mode reaches at least the mode below this one. A click on an
 * unlocked button stores the mode in GameManager and starts ModeSelect.
 */
using UnityEngine;
using SuperAwesome.Library.Unity;

using System;

public class UIModeBT : UIBase
{
    int m_modeNum;
    bool m_isLock;

    GameObject m_lockedSprite;
    UI2DSprite m_charHand;
    Color m_handColor;

    Animator m_ani;

    private void Awake()
    {
        m_isLock = true;
        // Only the last character of the parent's name is read, so a parent named "Mode5" gives 5.
        // Names must end in a single digit, because Convert.ToInt32 throws on a non-digit.
        m_modeNum = Convert.ToInt32(transform.parent.gameObject.name[transform.parent.gameObject.name.Length - 1].ToString());
        m_lockedSprite = transform.FindChild("Locked").gameObject;
        m_ani = transform.parent.GetComponent<Animator>();

        m_charHand = transform.FindChild("Play_CharHand").GetComponent<UI2DSprite>();
        // The scene's hand color is saved so OnEnable can restore it after the grey locked tint.
        m_handColor = m_charHand.color;
        m_charHand.color = new Color(0.445f, 0.445f, 0.445f);

        m_ani.enabled = false;
        transform.GetComponent<UIButtonScale>().enabled = false;
    }

    private void OnEnable()
    {
        // A button unlocks when bestMode + 1 >= its number. For example, bestMode 4 unlocks modes
        // up to 5. Nothing locks the button again, so unlocking lasts for this object's lifetime.
        if (TMonoSingleton<UserManager>.Instance.userProperty.bestMode + 1 >= m_modeNum)
        {
            m_ani.enabled = true;
            transform.GetComponent<UIButtonScale>().enabled = true;
            m_isLock = false;
            m_charHand.color = m_handColor; 
            m_lockedSprite.SetActive(false);
        }
    }

    public override void Initialize()
    {
        m_isInitialized = true;
    }

    public void Open()
    {
        checkInitialize();
        gameObject.SetActive(true);
    }

    public override void Close()
    {
        gameObject.SetActive(false);
    }

    public void onClick()
    {
        if (!m_isLock)
        {
            TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.ButtonPress);
            // m_mode is assigned before ModeSelect. UIGame.Open and SetCharHandColor read the
            // stored value later.
            TMonoSingleton<GameManager>.Instance.m_mode = m_modeNum;
            TMonoSingleton<GameManager>.Instance.ModeSelect();
        }
    }
}
