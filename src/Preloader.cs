/*
 * Plays the frame animation, then the object's tween, and loads GameScene from the tween's
 * callback.
 */
using UnityEngine;

public class Preloader : MonoBehaviour
{
    public GameObject animationObject;

    private void Start()
    {
        animationObject.GetComponent<FramesAnimation>().play(true, () => animationObject.playTween(true, a => CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("GameScene")));
    }
}
