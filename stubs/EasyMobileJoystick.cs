// Stand-in for the Easy Mobile Joystick touch-pad asset, which is not on this machine. While the mouse
// button is held, position is the mouse's offset from the pad's centre (screen pixels) divided by
// its radius, cut to length 1; zero when not held, and for good after Disable.
using System;
using UnityEngine;

public class EasyMobileJoystick : MonoBehaviour
{
	public Vector2 centre;
	public float radius;
	private bool disabled;

	public Vector2 position
	{
		get
		{
			if (disabled || !Input.GetMouseButton(0))
			{
				return Vector2.zero;
			}
			float x = (Input.mousePosition.x - centre.x) / radius;
			float y = (Input.mousePosition.y - centre.y) / radius;
			float length = Math.Max(1, (float)Math.Sqrt(x * x + y * y));
			return new Vector2(x / length, y / length);
		}
	}

	public void Disable()
	{
		disabled = true;
	}
}
