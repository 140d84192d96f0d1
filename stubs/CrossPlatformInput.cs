// A small working replacement for the on-screen joystick's virtual axes, written for this project:
// GetAxis gives the value that the joystick last set for an axis (here the host's axis command),
// and, as on a machine with a keyboard, the arrow keys drive the Horizontal and Vertical axes too.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class CrossPlatformInput
{
	static Dictionary<string, float> axes = new Dictionary<string, float>();

	public static float GetAxis(string name)
	{
		float value;
		axes.TryGetValue(name, out value);
		if (name == "Vertical")
			value += (Input.GetKey(KeyCode.UpArrow) ? 1f : 0f) - (Input.GetKey(KeyCode.DownArrow) ? 1f : 0f);
		else if (name == "Horizontal")
			value += (Input.GetKey(KeyCode.RightArrow) ? 1f : 0f) - (Input.GetKey(KeyCode.LeftArrow) ? 1f : 0f);
		return Math.Max(-1f, Math.Min(1f, value));
	}

	public static void SetAxis(string name, float value) { axes[name] = value; }
}
