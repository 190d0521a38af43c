using InControl;

/// <summary>
/// The player's InControl action set.
/// </summary>
public partial class ControlSet : PlayerActionSet {
}
