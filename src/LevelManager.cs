using UnityEngine;

/// <summary>
/// Launch settings that the menus hand to the level scene.
/// </summary>
[System.Serializable]
public partial class LevelManager : MonoBehaviour {
	public enum GUIStates { MAIN, HOWTOPLAY, OPTIONS }

	public static int forceLevel;
	public static int litterboxSeed;
	public static bool setSeed;
	public static bool loadedSavedLevel;
	public static bool isLitterbox;
	public static bool doSetup;
	public static bool mainMenuLaunched = true;
	public static bool demoBuild;
	public static RoomManager roomManager;
	public static GUIStates currGUIState;
}
