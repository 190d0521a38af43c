/*
 * Drives the main menu. Start creates the ControlSet that HowToPlayPanel reads. Update frees or
 * locks the cursor based on the last input, quits on Escape in desktop players while the state is
 * MAIN, and points the quit button's down navigation at the last focused link button. Click
 * handlers set LevelManager statics before loading a scene, and the show and hide methods switch
 * panels and update currGUIState.
 */
using UnityEngine;
using Steamworks;
using System;

[Serializable]
public class MainMenu : MonoBehaviour {
	public GameObject titlePanel;
	public GameObject homePanel;
	public GameObject earlyAccessPanel;
	
	public HowToPlayPanel howToPlayPanel;
	public OptionsPanel optionsDesktop;
	public OptionsPanel optionsOUYA;

	/// <summary>
	/// This is created in Start, so HowToPlayPanel.Show needs this Start to have run first.
	/// </summary>
	[HideInInspector]public ControlSet currActions;
	
	public UICamera menuCamera;
	private UIKeyNavigation quitKeyNav;

	public GameObject optionsButton;

	public virtual void Start() {
		currActions = new ControlSet();
		// The scene must contain an object named "QuitButton" carrying a UIKeyNavigation.
		quitKeyNav = (UIKeyNavigation) GameObject.Find("QuitButton").GetComponent(typeof(UIKeyNavigation));
	}

	public virtual void Update() {
		// Keyboard or mouse input frees and shows the cursor, while device input locks and hides
		// it.
		if(currActions.LastInputType.ToString() == "KeyBindingSource" || currActions.LastInputType.ToString() == "MouseBindingSource") {
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
		}else if(currActions.LastInputType.ToString() == "DeviceBindingSource") {
			Cursor.lockState = CursorLockMode.Locked;
			Cursor.visible = false;
		}
		
		if(LevelManager.currGUIState == LevelManager.GUIStates.MAIN) {
			if(Input.GetKeyDown(KeyCode.Escape)) {
				// Only standalone desktop players quit here, so the editor ignores Escape.
				if(Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer)
					Application.Quit();
			}
		}
		
		if(UICamera.selectedObject != null) {
			// Remembers which link button was focused last, so pressing down from Quit returns to
			// it.
			if(UICamera.selectedObject.name == "ReleaseNotesButton" || UICamera.selectedObject.name == "BugButton" || UICamera.selectedObject.name == "FeedbackButton") {
				quitKeyNav.onDown = UICamera.selectedObject;
			}
		}

		// In demo builds, pressing O toggles whether the options button is shown.
		if(LevelManager.demoBuild == true) {
			if(Input.GetKeyDown(KeyCode.O)) {
				optionsButton.SetActive(!optionsButton.activeSelf);
			}
		}
	}
	
	/// <summary>
	/// isLitterbox picks the normal or the litterbox mode, and doSetup flags the loaded scene to
	/// set itself up.
	/// </summary>
	public virtual void playButtonClicked() {
		LevelManager.isLitterbox = false;
		LevelManager.doSetup = true;
		Application.LoadLevel("ProceduralGeneration");
	}
	
	public virtual void LitterboxClicked() {
		LevelManager.isLitterbox = true;
		LevelManager.doSetup = true;
		Application.LoadLevel("ProceduralGeneration");
	}
	
	public virtual void howToPlayClicked() {
		hideHome();
		HideEarlyAccess();
		howToPlayPanel.gameObject.SetActive(true);
		howToPlayPanel.Show();
		LevelManager.currGUIState = LevelManager.GUIStates.HOWTOPLAY;
	}
	
	/// <summary>
	/// Unlike howToPlayClicked, this hides only the home buttons and leaves the title showing.
	/// </summary>
	public virtual void optionsClicked() {
		hideHomeButtons();
		HideEarlyAccess();
		optionsDesktop.gameObject.SetActive(true);
		optionsDesktop.Show();
		LevelManager.currGUIState = LevelManager.GUIStates.OPTIONS;
	}
	
	public virtual void quitClicked() {
		Application.Quit();
	}

	public virtual void KickstarterClicked() {
		Application.OpenURL("https://crowdfunding.example/projects/studio-example/game-example");
	}

	public virtual void ReleaseNotesClicked() {
		// Opens the page in the Steam overlay when Steam is initialised, and in the system browser
		// otherwise.
		if (SteamManager.Initialized) {
			SteamFriends.ActivateGameOverlayToWebPage("https://docs.example/release-notes");
		}else {
			Application.OpenURL("https://docs.example/release-notes");
		}
	}
	
	public virtual void BugButtonClicked() {
		if(SteamManager.Initialized) {
			SteamFriends.ActivateGameOverlayToWebPage("https://forms.example/bug-report");
		}else {
			Application.OpenURL("https://forms.example/bug-report");
		}
	}
	
	public virtual void FeedbackButtonClicked() {
		if(SteamManager.Initialized) {
			SteamFriends.ActivateGameOverlayToWebPage("http://steamcommunity.com/app/YOUR_APP_ID/discussions/1/613939841570647994/");
		}else {
			Application.OpenURL("http://steamcommunity.com/app/YOUR_APP_ID/discussions/1/");
		}
	}

	public virtual void ProceduralClicked() {
		LevelManager.mainMenuLaunched = false;
		Application.LoadLevel("TestProceduralGeneration");
	}

	public virtual void SupermarketClicked() {
		LevelManager.mainMenuLaunched = false;
		Application.LoadLevel("SupermarketTest");
	}
	
	/// <summary>
	/// Undoes both the how-to-play and the options flows and returns the state to MAIN, which turns
	/// Escape-to-quit back on.
	/// </summary>
	public virtual void showHome() {
		howToPlayPanel.gameObject.SetActive(false);
		optionsDesktop.gameObject.SetActive(false);
		homePanel.SetActive(true);
		titlePanel.SetActive(true);
		LevelManager.currGUIState = LevelManager.GUIStates.MAIN;
	}
	
	public virtual void hideHome() {
		homePanel.SetActive(false);
		titlePanel.SetActive(false);
	}
	
	public virtual void hideHomeButtons() {
		homePanel.SetActive(false);
	}

	public virtual void HideEarlyAccess() {
		earlyAccessPanel.SetActive(false);
	}

	public virtual void ShowEarlyAccess() {
		earlyAccessPanel.SetActive(true);
	}
}
