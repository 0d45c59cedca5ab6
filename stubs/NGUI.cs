// Stand-in for NGUI, the UI plug-in: widgets keep the values that the scripts give them, and a UITweener runs its
// factor from 0 to 1 (or back) over its duration across frames, then stops and calls onFinished.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1;
    public Vector2 localSize;
}

public class UILabel : UIWidget
{
    public string text;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
    }

    public static MouseOrTouch currentTouch;
}

public class UITweener : MonoBehaviour
{
    public float duration = 1;
    public float tweenFactor;
    public bool forward = true;
    public bool isPlaying;
    public System.Action onFinished;

    public void Play(bool forward)
    {
        this.forward = forward;
        isPlaying = true;
    }

    private void Update()
    {
        if (!isPlaying) return;
        tweenFactor = Mathf.Clamp01(tweenFactor + (forward ? 1 : -1) * Time.deltaTime / duration);
        if (tweenFactor == (forward ? 1 : 0))
        {
            isPlaying = false;
            onFinished?.Invoke();
        }
    }
}
