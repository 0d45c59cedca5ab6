/*
 * Hides the countdown each time the bar appears; GameHud.closeToPark shows it again.
 */
using UnityEngine;

public class ParkingBar : MonoBehaviour {
	public GameObject countDownObject;
	public UIProgressBar progressBar;
	public UILabel timerLabel;

	private void OnEnable() {
		countDownObject.SetActive (false);
	}
}
