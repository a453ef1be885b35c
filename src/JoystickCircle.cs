using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An on-screen joystick on this object's GUITexture. While a touch is held inside its screen rect,
/// outputForce is the distance from the rect's centre over half its width, at most 1, and
/// outputAngleRad the direction in radians: 0 straight up, positive to the right, ±π straight down.
/// Otherwise both are 0.
/// </summary>
public class JoystickCircle : MonoBehaviour {

	public float outputForce;
	public float outputAngleRad;

	public void Update() {
		outputForce = 0;
		outputAngleRad = 0;
		Rect rect = GetComponent<GUITexture>().GetScreenRect();
		foreach (Vector2 point in heldPoints()) {
			if (rect.Contains(point)) {
				Vector2 offset = point - rect.center;
				outputForce = Mathf.Min(offset.magnitude / (rect.width / 2), 1);
				outputAngleRad = Mathf.Atan2(offset.x, offset.y);
				return;
			}
		}
	}

	/// <summary>
	/// Stops the joystick at the end of a game: both outputs stay 0.
	/// </summary>
	public void Disable() {
		outputForce = 0;
		outputAngleRad = 0;
		enabled = false;
	}

	// The screen points held this frame: every touch that has not ended.
	protected virtual List<Vector2> heldPoints() {
		List<Vector2> points = new List<Vector2>();
		foreach (Touch touch in Input.touches) {
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
				points.Add(touch.position);
			}
		}
		return points;
	}
}
