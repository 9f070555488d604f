// Stand-in for the NGUI plug-in: labels, sliders, button states, the button message that a click
// sends, and TweenAlpha.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Disabled
    }

    public State state;
}

public class UIButton : UIButtonColor
{
}

public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger
    {
        OnClick
    }

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;

    // NGUI's camera sends OnClick to the touched object; the message carries this object.
    void OnClick()
    {
        if (trigger != Trigger.OnClick || string.IsNullOrEmpty(functionName)) return;
        (target ? target : gameObject).SendMessage(functionName, gameObject);
    }
}

public class TweenAlpha : MonoBehaviour
{
    public float duration = 1f;
    public float from = 1f;
    public float to = 1f;
    public float value = 1f;
    float elapsed = -1f;

    public void Play()
    {
        elapsed = 0f;
        value = from;
    }

    void Update()
    {
        if (elapsed < 0f) return;
        elapsed += Time.deltaTime;
        float t = duration > 0f ? Math.Min(elapsed / duration, 1f) : 1f;
        value = from + (to - from) * t;
        if (t >= 1f) elapsed = -1f;
    }
}
