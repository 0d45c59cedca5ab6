/*
 * Tweens the logo in and loads GameScene from the tween's callback.
 */
using UnityEngine;

public class Preloader1 : MonoBehaviour
{
	public GameObject logo;

    private void Start()
    {
		logo.playTween(true, a => CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("GameScene"));
    }
}
