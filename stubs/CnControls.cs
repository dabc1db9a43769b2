// Stand-in for the CnControls on-screen joystick library (outside code, not to be had here): the
// stick's axes are the host's input axes; the drag flag is a plain static.
namespace CnControls
{
	public static class CnInputManager
	{
		public static float GetAxis(string axisName) { return UnityEngine.Input.GetAxis(axisName); }
	}

	public class SimpleJoystick
	{
		public static bool Isdraging;
	}
}
