using System.Linq;
using InControl;
using UnityEngine;
using Xunit;

public class MainMenuTests : HostTest {
	[Fact]
	public void HomeButtonsSwitchPanels() {
		Host.Start();
		Run("click HowToPlayButton");
		Assert.False(Shown("Home") || Shown("Title") || Shown("EarlyAccess"));
		Assert.True(Shown("HowToPlayPanel"));
		Assert.Equal(LevelManager.GUIStates.HOWTOPLAY, LevelManager.currGUIState);
		Run("click HowToPlayBackButton", "send MainMenu ShowEarlyAccess", "click OptionsButton");
		Assert.False(Shown("Home") || Shown("EarlyAccess") || Shown("EditBindings") || Shown("AudioVisual") || Shown("Other"));
		Assert.True(Shown("Title") && Shown("MainControls"));
		Assert.Equal(LevelManager.GUIStates.OPTIONS, LevelManager.currGUIState);
		Run("click OptionsBackButton");
		Assert.False(Shown("OptionsPanel") || Shown("HowToPlayPanel"));
		Assert.True(Shown("Home") && Shown("Title"));
		Assert.Equal(LevelManager.GUIStates.MAIN, LevelManager.currGUIState);
		Run("send MainMenu ShowEarlyAccess");
		Assert.True(Shown("EarlyAccess"));
		Run("click CloseButton");
		Assert.False(Shown("EarlyAccess"));
	}

	[Fact]
	public void ControlGuideFollowsTheDevice() {
		Host.Start();
		Run("click HowToPlayButton");
		Assert.Equal("HowToPlayBackButton", UICamera.selectedObject.name);
		Assert.Equal(UICamera.ControlScheme.Controller, UICamera.currentScheme);
		Run("key A");
		Assert.True(Shown("KeyboardControls") && !Shown("GamepadControls"));
		Run("pad");
		Assert.True(!Shown("KeyboardControls") && Shown("GamepadControls"));
		Run("mouse 1 0");
		Assert.True(Shown("KeyboardControls") && !Shown("GamepadControls") && !Shown("OuyaControls"));
	}

	[Fact]
	public void CursorFollowsTheDevice() {
		Host.Start();
		Run("pad");
		Assert.True(Cursor.lockState == CursorLockMode.Locked && !Cursor.visible);
		Run("mouse 0 1");
		Assert.True(Cursor.lockState == CursorLockMode.None && Cursor.visible);
		Run("pad", "key A");
		Assert.True(Cursor.lockState == CursorLockMode.None && Cursor.visible);
	}

	[Fact]
	public void StartButtonsSetTheLaunchAndLoad() {
		Host.Start();
		Run("click PlayButton");
		Assert.True(!LevelManager.isLitterbox && LevelManager.doSetup);
		Assert.Contains("scene ProceduralGeneration loaded", Lines);
		Assert.Null(Find("LitterboxOptions"));
		Run("load MainMenu", "click LitterboxButton");
		Assert.True(LevelManager.isLitterbox && Shown("LitterboxOptions"));
		Run("load MainMenu", "click ProceduralButton");
		Assert.False(LevelManager.mainMenuLaunched);
		Run("load MainMenu", "click SupermarketButton");
		Assert.Contains("scene TestProceduralGeneration loaded", Lines);
		Assert.Contains("scene SupermarketTest loaded", Lines);
	}

	[Fact]
	public void QuitButtonQuits() {
		Host.Start();
		Run("click QuitButton");
		Assert.True(Player.quit);
	}

	[Fact]
	public void EscapeQuitsOnlyOnTheMainScreen() {
		Host.Start();
		Run("click HowToPlayButton", "key Escape", "click HowToPlayBackButton", "click OptionsButton", "key Escape");
		Assert.False(Player.quit);
		Run("click OptionsBackButton", "key Escape");
		Assert.True(Player.quit);
	}

	[Theory]
	[InlineData(false, "browser opened ")]
	[InlineData(true, "Steam overlay opened ")]
	public void LinksOpenInTheOverlayWhenSteamIsUp(bool steam, string opened) {
		Host.Start(steam ? new[] { "--steam", "Tom" } : new string[0]);
		Run("click KickstarterButton", "click ReleaseNotesButton", "click BugButton", "click FeedbackButton");
		Assert.Contains("browser opened https://crowdfunding.example/projects/studio-example/game-example", Lines);
		Assert.Contains(opened + "https://docs.example/release-notes", Lines);
		Assert.Contains(opened + "https://forms.example/bug-report", Lines);
		Assert.Contains(Lines, l => l.StartsWith(opened + "http://steamcommunity.com/app/YOUR_APP_ID/discussions/1/"));
	}

	[Fact]
	public void DownFromQuitReturnsToTheLastLinkButton() {
		Host.Start();
		Run("click FeedbackButton", "key UpArrow");
		Assert.Equal("QuitButton", UICamera.selectedObject.name);
		Run("key DownArrow");
		Assert.Equal("FeedbackButton", UICamera.selectedObject.name);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void OTogglesTheOptionsButtonInADemoBuild(bool demo) {
		Host.Start(demo ? new[] { "--demo" } : new string[0]);
		Run("key O");
		Assert.Equal(!demo, Shown("OptionsButton"));
		Run("key O");
		Assert.True(Shown("OptionsButton"));
	}

	[Fact]
	public void MenuCameraGlidesAndANewMoveReplacesTheLast() {
		Host.Start();
		Vector3 start = Find("MenuCamera").transform.position, catSelect = new Vector3(4, 2, 18.893f - 2.049f * 1080 / 1920);
		Run("send MenuCamera MoveToCatSelect", "wait 2");
		Assert.Equal(catSelect, Find("MenuCamera").transform.position);
		Run("send MenuCamera MoveToStart", "wait 0.5", "send MenuCamera MoveToCatSelect", "wait 2");
		Assert.Equal(catSelect, Find("MenuCamera").transform.position);
		Run("send MenuCamera MoveToStart", "wait 2");
		Assert.Equal(start, Find("MenuCamera").transform.position);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SteamScriptLogsThePlayerName(bool steam) {
		Host.Start(steam ? new[] { "--steam", "Tom" } : new string[0]);
		Assert.Equal(steam, Lines.Contains("Tom"));
	}
}
