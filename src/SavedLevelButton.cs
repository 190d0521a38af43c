using UnityEngine;

[System.Serializable]
public partial class SavedLevelButton : MonoBehaviour {
	public GameObject deleteButton;
	public UILabel seedLabel;
	public UILabel typeLabel;
	[HideInInspector]
	public LitterboxOptions litterboxOptions;

	public virtual void SetButtonValues (int type, string seed) {
		typeLabel.text = ((LevelTypes) type).ToString();
		seedLabel.text = seed;
	}

	/// <summary>
	/// A focused button becomes the target of Down from the seed box.
	/// </summary>
	public virtual void OnSelect (bool isSelected) {
		if (isSelected)
			litterboxOptions.SetSeedInputNav(gameObject, 0);
	}
}
