// Stand-in for the NGUI widgets the scripts use: state only, nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public float fillAmount = 1f;
}

public class UIButton : MonoBehaviour
{
    public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
}

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}

public class UITweener : MonoBehaviour
{
    public float delay;

    public void ResetToBeginning() { }
}

public class TweenAlpha : UITweener
{
    /// <summary>
    /// Ignores duration and alpha in this stub; NGUI's Begin sets them as the tween's length and
    /// target.
    /// </summary>
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
        tween.ResetToBeginning();
        tween.enabled = true;
        return tween;
    }
}

public class TweenPosition : UITweener { }

public class TweenScale : UITweener { }
