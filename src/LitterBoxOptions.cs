/*
 * Runs the litterbox setup screen. It builds one button per saved level, tracks which one is
 * picked, and writes that level's type and seed into LevelManager's static fields. Each button's
 * name encodes "type_seed", and a click parses the name back. GoButtonClicked falls back to the
 * typed seed when no saved level is loaded. Deleting a level shows a confirm panel, then removes
 * the same index from buttonList and from the saved levels, so both lists must stay in the same
 * order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using InControl;

[Serializable]
internal class Level {
	public int type;
	public int seed;
}

[Serializable]
public class LitterboxOptions : MonoBehaviour {
	public GameObject savedLevelButton;
	public GameObject buttonHighlight;
	public GameObject goButton;
	public UIGrid levelGrid;
	public UIScrollBar levelScrollBar;
	public GameObject deleteConfirmPanel;
	public UILabel deleteConfirmLabel;
	public GameObject deleteDataConfirmStart;

	private GameObject highlight;
	private UISprite highlightSprite;
	private bool levelSelected;
	private GameObject lastSelectedButton;
	private GameObject selectedButton;
	private List<GameObject> buttonList;
	private int selectedLevelInd;
	private int selectedSeed;
	private string selStr;
	/// <summary>
	/// Guards PopulateSavedLevelGrid so the grid is built only once, even if the method is called
	/// again.
	/// </summary>
	private bool levelsPopulated;

	public GameObject startButton;
	private GameObject deleteGO;
	public UIInput seedInput;
	public UIKeyNavigation seedInputKeyNav;
	private InputDevice currDevice;
	private float debugTimer;
	
	/// <summary>
	/// Set here so the list exists before Start runs; -1 means no level picked.
	/// </summary>
	public LitterboxOptions(){
		buttonList =new List<GameObject> ();
		selectedLevelInd = -1;
	}
	
	public virtual void Start () {
		seedInput.defaultText = Localization.Get("LevelSeed");
		goButton.SetActive(false);
		PopulateSavedLevelGrid();
	}

	public virtual void Update() {
		currDevice = InputManager.ActiveDevice;
	}
	
	public virtual void PopulateSavedLevelGrid() {
		if(!levelsPopulated) {
			levelsPopulated = true;
			// Buttons are added in savedLevels order, and DeleteLevel relies on buttonList indices
			// matching savedLevels indices.
			for(int i = 0; i < GameManager.savedLevels.savedLevels.Count; i++) {
				SavedLevels.LevelData newLevel = GameManager.savedLevels.savedLevels[i];
				GameObject go = NGUITools.AddChild(levelGrid.gameObject, savedLevelButton);
				buttonList.Add(go);
				// For example, type 2 with seed 4521 gives the name "2_4521", which
				// LevelButtonClicked splits apart again.
				go.name = newLevel.levelType + "_" + newLevel.levelSeed;
				((SavedLevelButton)go.GetComponent(typeof(SavedLevelButton))).SetButtonValues(newLevel.levelType, newLevel.levelSeed);
				((SavedLevelButton)go.GetComponent(typeof(SavedLevelButton))).litterboxOptions = this;
				((UIKeyNavigation)go.GetComponent(typeof(UIKeyNavigation))).onUp = seedInput.gameObject;
				UIEventListener.Get(go).onClick = LevelButtonClicked;
				UIEventListener.Get(((SavedLevelButton)go.GetComponent(typeof(SavedLevelButton))).deleteButton).onClick = DeleteButtonClicked;
				
				// Pressing down from the seed input goes to the first row.
				if(i == 0)
					seedInputKeyNav.onDown = go;
				
				// The last row's right neighbour is itself, so pressing right there keeps focus in
				// place.
				if(i == GameManager.savedLevels.savedLevels.Count - 1)
					((UIKeyNavigation)go.GetComponent(typeof(UIKeyNavigation))).onRight = go;
			}
			
			levelGrid.Reposition();
		}
	}
	
	public virtual void LevelButtonClicked(GameObject go) {
		// The type is the first character of the name, and the seed is everything after the first
		// underscore. For "3_4521", selectedLevelInd is 3 and selStr is "4521". A selStr of "X"
		// means no fixed seed, and selectedSeed keeps its old value.
		selectedLevelInd = System.Convert.ToInt32(go.name.Substring(0, 1));
		selStr = go.name.Substring(go.name.IndexOf("_") + 1, go.name.Length - go.name.IndexOf("_") - 1);
		
		if(selStr != "X")
			selectedSeed = System.Convert.ToInt32(selStr);
		
		// Clicking the picked button again clears the pick. Child 0 of each button is its
		// highlight.
		if(levelSelected && selectedButton == go) {
			levelSelected = false;
			selectedButton.transform.GetChild(0).gameObject.SetActive(false);
			goButton.SetActive(false);
		}else {
			// The first pick shows the Go button. Switching picks hides the highlight on the
			// previous button.
			if(!levelSelected) {
				levelSelected = true;
				lastSelectedButton = go;
				goButton.SetActive(true);
			}else {
				lastSelectedButton = selectedButton;
				lastSelectedButton.transform.GetChild(0).gameObject.SetActive(false);
			}
			
			selectedButton = go;
			LevelManager.forceLevel = selectedLevelInd;
			
			// loadedSavedLevel stops GoButtonClicked from overwriting this seed with whatever is
			// in the input field.
			if(selStr != "X") {
				LevelManager.litterboxSeed = selectedSeed;
				LevelManager.setSeed = true;
				LevelManager.loadedSavedLevel = true;
				seedInput.value = System.Convert.ToString(selectedSeed);
			}else {
				LevelManager.setSeed = false;
				LevelManager.loadedSavedLevel = false;
			}
			
			selectedButton.transform.GetChild(0).gameObject.SetActive(true);
			UICamera.currentScheme = UICamera.ControlScheme.Controller;
			UICamera.selectedObject = goButton;
		}
	}
	
	public virtual void SeedInputChanged() {
		// Clamps the typed seed into the Int32 range so the later ToInt32 call fits. For example,
		// "3000000000" becomes "2147483647". An empty field or a lone "-" is skipped because
		// neither parses as a number.
		if(seedInput.value != string.Empty && seedInput.value != "-")
			if(Convert.ToDouble(seedInput.value) < Int32.MinValue) {
				seedInput.value = Convert.ToString(Int32.MinValue);
			}else if(Convert.ToDouble(seedInput.value) > Int32.MaxValue) {
				seedInput.value = Convert.ToString(Int32.MaxValue);
			}
	}

	public virtual void SetSeedInputNav(GameObject go, int dir) {
		// A dir of 0 sets the down target and 1 sets the up target. Any other value changes
		// nothing.
		switch(dir) {
			case 0:
				seedInputKeyNav.onDown = go;
				break;
			case 1:
				seedInputKeyNav.onUp = go;
				break;			
		}
	}

	public virtual void LitterboxSeedInputClicked () {
		
	}
	
	public virtual void GoButtonClicked() {
		// The typed seed is used only when no saved level is loaded. An empty field or "-" leaves
		// setSeed unchanged.
		if(!LevelManager.loadedSavedLevel) {
			if(seedInput.value != string.Empty && seedInput.value != "-") {
				LevelManager.setSeed = true;
				LevelManager.litterboxSeed = System.Convert.ToInt32(seedInput.value);
			}
		}
	}
	
	public virtual void DeleteButtonClicked(GameObject go) {
		// The delete button is a child of its level row, so the parent is the row to remove.
		deleteGO = go.transform.parent.gameObject;
		// The seed text is wrapped in an NGUI colour tag, with "[-]" closing it.
		deleteConfirmLabel.text = Localization.Get("LevelDeleteConfirm") + "\n[f6f174]" + ((SavedLevelButton)deleteGO.GetComponent(typeof(SavedLevelButton))).seedLabel.text + "[-]";
		deleteConfirmPanel.SetActive(true);
		UICamera.selectedObject = deleteDataConfirmStart;
	}
	
	public virtual void DeleteCancel() {
		deleteConfirmPanel.SetActive(false);
		// Cancelling returns focus to the row that was about to be deleted.
		UICamera.selectedObject = deleteGO;
	}
	
	public virtual void DeleteLevel() {
		int tempIndex = buttonList.IndexOf(deleteGO);
		// Deleting the picked level clears the pick, as clicking it again does.
		if(deleteGO == selectedButton) {
			levelSelected = false;
			goButton.SetActive(false);
		}
		buttonList.RemoveAt(tempIndex);
		// Destroy only takes effect at the end of the frame, so the row is reparented first to
		// keep Reposition and childCount from counting it.
		deleteGO.transform.parent = deleteGO.transform.root;
		GameObject.Destroy(deleteGO);
		GameManager.savedLevels.RemoveLevel(tempIndex);
		GameManager.SaveLevels();
		levelGrid.Reposition();
		deleteConfirmPanel.SetActive(false);
		
		// Focus moves to the first remaining row, or to the start button once the grid is empty.
		if(levelGrid.transform.childCount > 0)
			UICamera.selectedObject = levelGrid.transform.GetChild(0).gameObject;
		else
			UICamera.selectedObject = startButton;
	}

	public virtual void SetSeedInputValue(string str) {
		seedInput.value = str;
	}

	public virtual void SeedInputOnSubmit() {

	}

	public virtual void SelectSeedInput() {
		
	}
}
