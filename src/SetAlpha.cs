/*
 * Sets the UIWidget's alpha on Awake. When onEnable is set, it also sets it on every enable and
 * calls mPlay(true) on any UITweener on the object.
 */
using UnityEngine;

public class SetAlpha : MonoBehaviour {
	[Range(0f, 1f)]
	public float alpha;
	public bool onEnable;

	void Awake () {
		this.gameObject.GetComponent<UIWidget>().alpha = alpha;
	}

	void OnEnable () {
		if(onEnable) {
			this.gameObject.GetComponent<UIWidget>().alpha = alpha;
			if(this.GetComponent<UITweener>()) {
				this.GetComponent<UITweener>().mPlay(true);
			}
		}
	}
}
