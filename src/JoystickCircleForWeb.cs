using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The joystick of the web controls: the left mouse button held inside the rect stands for the touch.
/// </summary>
public class JoystickCircleForWeb : JoystickCircle {

	protected override List<Vector2> heldPoints() {
		List<Vector2> points = new List<Vector2>();
		if (Input.GetMouseButton(0)) {
			points.Add(Input.mousePosition);
		}
		return points;
	}
}
