using UnityEngine;

/// <summary>
/// Has no behaviour; the object is only a marker.
/// </summary>
public class LogoButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
