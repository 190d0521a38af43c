/*
 * Shows the how-to-play panel and swaps its control diagram to match the kind of input the player
 * used last. Awake hides every diagram. Update then calls Show each frame, which reads
 * LastInputType from the main menu's ControlSet and turns on the keyboard or the gamepad diagram.
 */
using UnityEngine;
using System;

[Serializable]
public class HowToPlayPanel : MonoBehaviour {
	public GameObject gamepadControls;
	public GameObject keyboardControls;
	public GameObject ouyaControls;
	public GameObject backButton;
	public MainMenu mainMenu;

	public virtual void Awake(){
		gamepadControls.SetActive(false);
		keyboardControls.SetActive(false);
		ouyaControls.SetActive(false);
	}

	public virtual void Show(){
		// When nothing is focused, or the focused object is inactive, the back button takes focus
		// so that controller navigation still has a target.
		if(UICamera.selectedObject == null || !NGUITools.GetActive(UICamera.selectedObject)){
			UICamera.currentScheme = UICamera.ControlScheme.Controller;
			UICamera.selectedObject = backButton;
		}
		
		if(mainMenu.currActions.LastInputType.ToString() == "KeyBindingSource" || mainMenu.currActions.LastInputType.ToString() == "MouseBindingSource"){
			keyboardControls.SetActive(true);
			gamepadControls.SetActive(false);
		}else if(mainMenu.currActions.LastInputType.ToString() == "DeviceBindingSource"){
			keyboardControls.SetActive(false);
			gamepadControls.SetActive(true);
		}
	}
	
	public virtual void Update () {
		Show();
	}
}
