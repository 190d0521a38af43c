using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LitterboxTests : HostTest {
	LitterboxOptions options => Find("LitterboxOptions").GetComponent<LitterboxOptions>();

	void OpenWith(string levels) {
		if (levels != null) File.WriteAllText(Path.Combine(folder, "SavedLevels.xml"), levels);
		Host.Start();
		Run("click LitterboxButton");
	}

	void OpenWithTwoLevels() => OpenWith("<SavedLevels><savedLevels>"
		+ "<LevelData><levelType>2</levelType><levelSeed>12345</levelSeed></LevelData>"
		+ "<LevelData><levelType>4</levelType><levelSeed>X</levelSeed></LevelData></savedLevels></SavedLevels>");

	[Fact]
	public void SavedLevelsBecomeButtons() {
		OpenWithTwoLevels();
		Assert.Equal(new[] { "2_12345", "4_X" }, Find("LevelGrid").GetComponentsInChildren(typeof(SavedLevelButton)).Select(b => b.gameObject.name));
		Assert.Equal("Modern", Find("2_12345/TypeLabel").GetComponent<UILabel>().text);
		Assert.Equal("12345", Find("2_12345/SeedLabel").GetComponent<UILabel>().text);
		Run("click SeedInput", "key DownArrow");
		Assert.Equal("2_12345", UICamera.selectedObject.name);
	}

	[Theory]
	[InlineData(null)]
	[InlineData("")]
	public void NoOrEmptySaveFileGivesNoButtons(string levels) {
		OpenWith(levels);
		Assert.Equal(0, Find("LevelGrid").transform.childCount);
	}

	[Fact]
	public void PickingASavedLevelSetsTheLaunch() {
		OpenWithTwoLevels();
		Run("click 2_12345");
		Assert.True(LevelManager.forceLevel == 2 && LevelManager.litterboxSeed == 12345 && LevelManager.setSeed && LevelManager.loadedSavedLevel);
		Assert.Equal("12345", options.seedInput.value);
		Assert.True(Shown("2_12345/Highlight") && Shown("GoButton"));
		Assert.Equal("GoButton", UICamera.selectedObject.name);
		Run("click 4_X");
		Assert.True(!Shown("2_12345/Highlight") && Shown("4_X/Highlight"));
		Assert.True(LevelManager.forceLevel == 4 && !LevelManager.setSeed && !LevelManager.loadedSavedLevel);
		Run("click 4_X");
		Assert.False(Shown("4_X/Highlight") || Shown("GoButton"));
	}

	[Fact]
	public void TypedSeedIsClampedAndAppliedByGo() {
		OpenWithTwoLevels();
		Run("click 4_X", "click SeedInput", "type 3000000000");
		Assert.Equal("2147483647", options.seedInput.value);
		Run("click GoButton");
		Assert.True(LevelManager.setSeed);
		Assert.Equal(int.MaxValue, LevelManager.litterboxSeed);
	}

	[Theory]
	[InlineData("-3000000000", "-2147483648", true)]
	[InlineData("-", "-", false)]
	[InlineData("", "", false)]
	public void SeedClampBoundsAndUnconvertibleInput(string typed, string kept, bool applied) {
		OpenWithTwoLevels();
		Run("click 4_X", "click SeedInput", "type 7", "type " + typed, "click GoButton");
		Assert.Equal(kept, options.seedInput.value);
		Assert.Equal(applied, LevelManager.setSeed);
	}

	[Fact]
	public void GoKeepsAPickedSavedLevelsSeed() {
		OpenWithTwoLevels();
		Run("click 2_12345", "click SeedInput", "type 77", "click GoButton");
		Assert.Equal(12345, LevelManager.litterboxSeed);
	}

	[Fact]
	public void DeletingASavedLevel() {
		OpenWithTwoLevels();
		Run("click 4_X/DeleteButton");
		Assert.True(Shown("DeleteConfirmPanel"));
		Assert.EndsWith("[f6f174]X[-]", options.deleteConfirmLabel.text);
		Run("click NoButton");
		Assert.False(Shown("DeleteConfirmPanel"));
		Assert.Equal("4_X", UICamera.selectedObject.name);
		Run("click 2_12345", "click 2_12345/DeleteButton", "click YesButton");
		Assert.Null(Find("2_12345"));
		Assert.False(Shown("GoButton"));
		Assert.Equal(Vector3.zero, Find("4_X").transform.localPosition);
		Assert.Equal("4_X", UICamera.selectedObject.name);
		Assert.Equal(4, Saved().Single().levelType);
		Run("click 4_X/DeleteButton", "click YesButton");
		Assert.Empty(Saved());
		Assert.Equal("StartButton", UICamera.selectedObject.name);
	}

	static SavedLevels.LevelData[] Saved() {
		new GameObject("Reload").AddComponent<GameManager>().Awake();
		return GameManager.savedLevels.savedLevels.ToArray();
	}

	[Fact]
	public void FocusedLevelButtonBecomesDownFromTheSeedBox() {
		OpenWithTwoLevels();
		Run("click 4_X", "click SeedInput", "key DownArrow");
		Assert.Equal("4_X", UICamera.selectedObject.name);
		options.SetSeedInputNav(Find("2_12345"), 1);
		options.SetSeedInputNav(Find("GoButton"), 2);
		Assert.Equal("2_12345", options.seedInputKeyNav.onUp.name);
		Assert.Equal("4_X", options.seedInputKeyNav.onDown.name);
	}
}
