using UnityEngine;

public class FramesAnimation : MonoBehaviour
{
    public string[] frames;
    public float frameRate = 10;

    private bool isPlaying;
    private bool forward;
    private float time;
    private System.Action onFinished;

    public void play(bool forward, System.Action onFinished)
    {
        this.forward = forward;
        this.onFinished = onFinished;
        time = 0;
        isPlaying = true;
    }

    private void Update()
    {
        if (!isPlaying) return;
        int frame = (int)(time * frameRate);
        if (frame >= frames.Length)
        {
            isPlaying = false;
            onFinished();
            return;
        }
        GetComponent<UISprite>().spriteName = frames[forward ? frame : frames.Length - 1 - frame];
        time += Time.deltaTime;
    }
}
