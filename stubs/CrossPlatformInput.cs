// Stand-in for the cross-platform input library (outside code, not to be had here): a registry of
// virtual buttons by name; a button reads as down in the frame after it is pressed.
using System.Collections.Generic;
using UnityEngine;

public static class CrossPlatformInput
{
	static readonly Dictionary<string, VirtualButton> buttons = new Dictionary<string, VirtualButton>();

	public static bool GetButtonDown(string name)
	{
		VirtualButton b;
		return buttons.TryGetValue(name, out b) && b.pressedFrame == Time.frameCount - 1;
	}

	public class VirtualButton
	{
		public string name;
		internal int pressedFrame = -10;
		public bool pressed;
		public VirtualButton(string name, bool pairWithInputManager)
		{
			this.name = name;
			buttons[name] = this;
		}
		public void Pressed()
		{
			pressed = true;
			pressedFrame = Time.frameCount;
		}
		public void Released() { pressed = false; }
		public void Remove()
		{
			if (buttons.ContainsKey(name) && buttons[name] == this)
				buttons.Remove(name);
		}
	}
}
