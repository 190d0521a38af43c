/*
 * Holds the saved litterbox levels in static state. Awake starts a new list and fills it from
 * SavedLevels.xml under the persistent data path, and SaveLevels writes the whole list back. A
 * static counter tracks cat toys played with.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

[System.Serializable]
public partial class GameManager : MonoBehaviour {
	public static SavedLevels savedLevels;
	public static int catToysPlayedWith;

	/// <summary>
	/// Loads the saved litterbox levels; an empty or missing file gives an empty list.
	/// </summary>
	public virtual void Awake () {
		savedLevels = new SavedLevels();
		FileInfo saved = new FileInfo(SavePath());
		if (saved.Exists && saved.Length > 0) {
			using (FileStream file = saved.OpenRead())
				savedLevels = (SavedLevels) new XmlSerializer(typeof(SavedLevels)).Deserialize(file);
		}
	}

	public static void SaveLevels () {
		Directory.CreateDirectory(Application.persistentDataPath);
		// File.Create truncates, so each save replaces the whole file.
		using (FileStream file = File.Create(SavePath()))
			new XmlSerializer(typeof(SavedLevels)).Serialize(file, savedLevels);
	}

	public static void CatToyPlayedWith () {
		catToysPlayedWith++;
	}

	static string SavePath () {
		return Path.Combine(Application.persistentDataPath, "SavedLevels.xml");
	}
}
