// Small working replacement for NGUI: focus and key navigation, click listeners, widgets, labels,
// inputs, grids, and English text from Localization.csv.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UICamera : MonoBehaviour {
	public enum ControlScheme { Mouse, Touch, Controller }
	public static ControlScheme currentScheme;
	static GameObject selected;

	// A change tells the old object OnSelect(false) and the new one OnSelect(true).
	public static GameObject selectedObject {
		get => selected;
		set {
			if (selected == value) return;
			GameObject old = selected;
			selected = value;
			if (old) old.SendMessage("OnSelect", false);
			if (value) {
				Player.Log("focus on " + value.name);
				value.SendMessage("OnSelect", true);
			}
		}
	}

	// The arrow keys move the focus along the focused object's UIKeyNavigation.
	public virtual void Update() {
		UIKeyNavigation nav = selected ? selected.GetComponent<UIKeyNavigation>() : null;
		if (!nav) return;
		GameObject next = Input.GetKeyDown(KeyCode.UpArrow) ? nav.onUp : Input.GetKeyDown(KeyCode.DownArrow) ? nav.onDown
			: Input.GetKeyDown(KeyCode.LeftArrow) ? nav.onLeft : Input.GetKeyDown(KeyCode.RightArrow) ? nav.onRight : null;
		if (next) selectedObject = next;
	}
}

public class UIKeyNavigation : MonoBehaviour {
	public GameObject onUp, onDown, onLeft, onRight;
}

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;
	public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	public virtual void OnClick() => onClick?.Invoke(gameObject);
}

public static class NGUITools {
	public static GameObject AddChild(GameObject parent, GameObject prefab) => UnityEngine.Object.Clone(prefab, parent.transform);
	public static bool GetActive(GameObject go) => go && go.activeInHierarchy;
}

public class UIWidget : MonoBehaviour {
	public float alpha = 1;
}

public class UISprite : UIWidget { }

public class UILabel : UIWidget {
	string t;
	public string text {
		get => t;
		set {
			t = value;
			Player.Log(gameObject.name + " text: " + value);
		}
	}
}

public class UIInput : MonoBehaviour {
	public string defaultText;
	public List<Action> onChange = new List<Action>();
	string v = "";

	// A new value calls the onChange handlers.
	public string value {
		get => v;
		set {
			if (v == value) return;
			v = value;
			Player.Log(gameObject.name + " text: " + value);
			foreach (Action handler in onChange)
				handler();
		}
	}
}

// Lays the active children out in a column of cells.
public class UIGrid : MonoBehaviour {
	public float cellHeight = 60;

	public void Reposition() {
		int i = 0;
		foreach (Transform child in transform.children.Where(c => c.gameObject.activeSelf))
			child.localPosition = new Vector3(0, -cellHeight * i++, 0);
	}
}

public class UIScrollBar : MonoBehaviour { }

public static class Localization {
	static Dictionary<string, string> english;

	// The English text of a key from Localization.csv (KEY,English), else the key.
	public static string Get(string key) {
		english ??= File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Localization.csv")).Skip(1)
			.Select(line => line.Split(',', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
		return english.TryGetValue(key, out string text) ? text : key;
	}
}
