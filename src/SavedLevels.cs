using System.Collections.Generic;

/// <summary>
/// The litterbox levels the player saved, kept in SavedLevels.xml.
/// </summary>
[System.Serializable]
public partial class SavedLevels {
	public List<LevelData> savedLevels = new List<LevelData>();

	public virtual void RemoveLevel (int index) {
		savedLevels.RemoveAt(index);
	}

	[System.Serializable]
	public partial class LevelData {
		public int levelType;
		// "X" for a level with no seed.
		public string levelSeed;
	}
}
