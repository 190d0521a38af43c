// Small working replacement for InControl: the active device, and the player's action set, which
// tells whether the last input came from the keyboard, the mouse or a gamepad (fed by the host).
namespace InControl {
	public enum BindingSourceType { None, DeviceBindingSource, KeyBindingSource, MouseBindingSource }

	public static class InputManager {
		public static InputDevice ActiveDevice = new InputDevice();
		public static BindingSourceType lastInputType;
	}

	public class InputDevice { }

	public class PlayerActionSet {
		public BindingSourceType LastInputType => InputManager.lastInputType;
	}
}
