/*
 * Draws a minimap that turns with the player car. Each frame the map sprite is rotated by the
 * car's yaw and shifted by the car's scaled, rotated position, and the current spot's icon is
 * placed relative to the car. World X and Z map to the panel through ratioPan and offsetPan. Icon
 * distance is capped at limitIcons, set in Start, so far targets sit on the rim.
 */
using UnityEngine;
using System.Collections.Generic;

public class MinimapPanel : MonoBehaviour {
	private Dictionary<Transform, GameObject> policeIcons = new Dictionary<Transform, GameObject>();
	public Transform forwardPanel;
	public Transform borderSprite;
	public Transform mapSprite;
	public Transform[] icons;
	public GameObject policeIconPrefab;
	public float ratioPan;
	public Vector2 offsetPan;
	public float offsetIcons = 10;
	private UIWidget widget;
	private float limitIcons;

	// Use this for initialization
	void Start () {
		widget = this.GetComponent<UIWidget>();
		// With a widget 200 units wide and offsetIcons of 10, icons stay within 90 units of the
		// centre.
		limitIcons = widget.localSize.x / 2 - offsetIcons;
	}

	void OnEnable () {
		// Police icons left from a previous run are destroyed, and the map starts with an empty
		// dictionary.
		foreach(var item in policeIcons.Values) {
			Object.Destroy(item);
		}
		policeIcons = new Dictionary<Transform, GameObject>();
	}
	private Transform centerTransform;
	private Vector2 centerAngle;

	// Update is called once per frame
	void Update () {
		centerTransform = CustomUnitySingleton<GameHud>.Instance.playerCar.transform;
		// Cosine and sine of the car's yaw, reused by getCoordIcon for the same rotation.
		centerAngle = new Vector2(Mathf.Cos(centerTransform.eulerAngles.y * Mathf.Deg2Rad), Mathf.Sin(centerTransform.eulerAngles.y * Mathf.Deg2Rad));

		Vector2 centerPos = new Vector2 (centerTransform.position.x * ratioPan + offsetPan.x, centerTransform.position.z * ratioPan + offsetPan.y);

		mapSprite.setEulerZ(centerTransform.eulerAngles.y);
		// A 2D rotation of the scaled car position by the yaw, so the map slides beneath a fixed
		// centre.
		mapSprite.setLocalPositionX(centerPos.x * centerAngle.x - centerPos.y * centerAngle.y);
		mapSprite.setLocalPositionY(centerPos.x * centerAngle.y + centerPos.y * centerAngle.x);
		
		if(borderSprite != null) {
			borderSprite.setEulerZ(centerTransform.eulerAngles.y);
		}

		// icons[0] marks a parking place and icons[1] a checkpoint; other spot types leave the
		// last choice shown.
		switch (CustomUnitySingleton<GameHud>.Instance.currentLevel.currentSpot.type) {
		case ParkingSpot.ParkingSpotType.CheckPoint:
			icons[0].gameObject.SetActive(false);
			icons[1].gameObject.SetActive(true);
			break;
		case ParkingSpot.ParkingSpotType.ParkingPlace:
			icons[0].gameObject.SetActive(true);
			icons[1].gameObject.SetActive(false);
			break;
		default:
			break;
		}

		icons [0].localPosition = getCoordIcon (CustomUnitySingleton<GameHud>.Instance.currentLevel.currentSpot.transform.position);
		icons [1].localPosition = getCoordIcon (CustomUnitySingleton<GameHud>.Instance.currentLevel.currentSpot.transform.position);
	}

	private Vector3 getCoordIcon(Vector3 objectPos) {
		// The offset from target to car in scaled map units, then rotated the same way as the map.
		Vector2 delta = new Vector2 ((centerTransform.position.x - objectPos.x) * ratioPan, (centerTransform.position.z - objectPos.z) * ratioPan);
		Vector2 rotatedDelta = new Vector2 (delta.x * centerAngle.x - delta.y * centerAngle.y, delta.x * centerAngle.y + delta.y * centerAngle.x);

		// The magnitude is clamped and the direction kept, so a rotated offset of (120, 0) with a
		// limit of 90 becomes (90, 0).
		float mag = Mathf.Clamp (rotatedDelta.magnitude, 0, limitIcons);
		float atan2 = Mathf.Atan2 (rotatedDelta.y, rotatedDelta.x);
		return new Vector3(mag * Mathf.Cos(atan2), mag * Mathf.Sin(atan2));
	}
}
