// Stand-in for NGUI, the UI toolkit: the widgets and tweens that the game's scripts touch, holding
// their state so the player's `show` and the tests can read it. Tweens jump to their end at once.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public int fontSize;
}

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
    public Color color = new Color(1f, 1f, 1f);
}

public class UIButton : MonoBehaviour { }

public class UIButtonScale : MonoBehaviour { }

public class UITweener : MonoBehaviour
{
    /// <summary>How far the tween has played: 0 at its beginning, 1 at its end.</summary>
    public float tweenFactor;

    public void ResetToBeginning()
    {
        tweenFactor = 0f;
    }

    public void PlayForward()
    {
        tweenFactor = 1f;
    }
}

public class TweenPosition : UITweener { }

public class TweenAlpha : UITweener { }
