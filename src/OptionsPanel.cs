/*
 * Show turns on only the main controls screen. When no active object has focus, it switches NGUI
 * to the controller scheme and focuses the back button.
 */
using UnityEngine;

[System.Serializable]
public partial class OptionsPanel : MonoBehaviour {
	// One screen for each OptionScreens value, in its order.
	public GameObject[] screens;
	public GameObject backButton;

	public virtual void Show () {
		for (int i = 0; i < screens.Length; i++)
			screens[i].SetActive(i == (int) OptionScreens.MainControls);

		if (UICamera.selectedObject == null || !NGUITools.GetActive(UICamera.selectedObject)) {
			UICamera.currentScheme = UICamera.ControlScheme.Controller;
			UICamera.selectedObject = backButton;
		}
	}
}
