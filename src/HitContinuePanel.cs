/*
 * Sets the continue panel's title from GameHud's fail reason and keeps the video-ad button in step
 * with ad availability.
 */
using UnityEngine;

public class HitContinuePanel : MonoBehaviour {
    public UILabel titleLabel;
	public GameObject adsButton;
	public CustomTable buttonsTable;

	private readonly string[] titleStrings = new [] {
		"You crashed",
		"Time over",
		"Busted",
		"Cargo Dropped"
	};

	private void OnEnable() {
		// Indices 0 and 1 match the crash and timeout reasons that GameHud sets.
		titleLabel.text = titleStrings [CustomUnitySingleton<GameHud>.Instance.failReasonIndex];
	}

	void Update () {
		// The table is repositioned only when the button's state changes, not every frame.
		if(adsButton.activeSelf != CustomUnitySingletonPersistent<GlobalAdManager>.Instance.hasVideoAds) {
			adsButton.SetActive(CustomUnitySingletonPersistent<GlobalAdManager>.Instance.hasVideoAds);
			buttonsTable.Reposition();
		}
	}
}
