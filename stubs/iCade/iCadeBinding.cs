// Stand-in for the iCade joystick binding (a device): no iCade is attached, so its state stays all
// false. It holds only what the game calls.
public static class iCadeBinding
{
	public struct iCadeState
	{
		public bool JoystickUp, JoystickDown, ButtonA;
	}

	public static iCadeState state;

	public static void setActive(bool active)
	{
	}

	public static void updateState()
	{
	}
}
