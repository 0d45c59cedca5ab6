/*
 * Shows one of several skins on a pack button and names its sprite.
 */
using UnityEngine;

public class PackButton : MonoBehaviour {
	public GameObject[] skins;
	public UISprite[] sprites;
	public string[] prefix;

	private int old = -1;
	void Awake () {
		for(int i = 0; i < skins.Length; i++) {
			skins[i].SetActive(false);
		}
	}
	
	public void setInstance(int i, int index) {
		// old remembers the shown skin, so only one skin is active at a time.
		if (old != -1)
			skins[old].SetActive(false);
		old = i;
		skins[i].SetActive(true);
		if (sprites[i] != null) {
			// skins, sprites and prefix are indexed together; a prefix of "p" with index 3 gives
			// "p3".
			sprites[i].spriteName = prefix[i] + index;
		}
	}
}
