using UnityEngine;

public static class UtilParking
{
    public static string FormatSeconds(float seconds)
    {
        // Rounded up, so the label reaches 0:00 only at the fail time.
        int total = Mathf.CeilToInt(seconds);
        return total / 60 + ":" + (total % 60).ToString("00");
    }

    public static void OpenURL(string url)
    {
        Application.OpenURL(url);
    }

    public static void playTween(this GameObject o, bool forward, System.Action<GameObject> onFinished = null)
    {
        o.SetActive(true);
        UITweener tween = o.GetComponent<UITweener>();
        tween.onFinished = () => { if (onFinished != null) onFinished(o); };
        tween.Play(forward);
    }

    public static void setVisibleTween(this GameObject o, bool visible)
    {
        // Shown, or on its way there, while active and playing forward.
        if (visible == (o.activeSelf && o.GetComponent<UITweener>().forward)) return;
        if (visible) o.playTween(true);
        else o.playTween(false, x => x.SetActive(false));
    }

    public static void mPlay(this UITweener tween, bool forward)
    {
        tween.tweenFactor = forward ? 0 : 1;
        tween.Play(forward);
    }

    public static void setEulerZ(this Transform t, float z)
    {
        t.eulerAngles = new Vector3(t.eulerAngles.x, t.eulerAngles.y, z);
    }

    public static void setLocalPositionX(this Transform t, float x)
    {
        t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z);
    }

    public static void setLocalPositionY(this Transform t, float y)
    {
        t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z);
    }
}
