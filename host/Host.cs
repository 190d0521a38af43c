// The start: does the Unity player's part. Builds the scenes, runs frames of 1/60 s and feeds the
// game one command a line from standard input until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using InControl;
using Steamworks;
using UnityEngine;

public static partial class Host {
	/// <summary>
	/// Each line runs as one command; an exception from it is printed as an error line and reading
	/// goes on, so one bad command does not end the run. The loop stops at end of input or once
	/// Player.quit is set.
	/// </summary>
	public static void Main(string[] args) {
		Start(args);
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null) {
			try {
				Command(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	// [--steam NAME] [--demo]
	public static void Start(params string[] args) {
		// A name must follow --steam; with --steam as the last argument, args[steam + 1] throws
		// IndexOutOfRangeException before any scene is loaded.
		int steam = Array.IndexOf(args, "--steam");
		if (steam >= 0) SteamManager.personaName = args[steam + 1];
		LevelManager.demoBuild = args.Contains("--demo");
		Player.loadScene = Build;
		Application.LoadLevel("MainMenu");
		Player.Frame();
	}

	// Runs one command, then one frame (wait runs frames for that many seconds).
	public static void Command(string line) {
		// A blank line gives no words, so FirstOrDefault is null, no case matches and the command
		// only runs the closing frame.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault()) {
			case "click":
				GameObject clicked = Named(w[1]);
				UICamera.selectedObject = clicked;
				clicked.SendMessage("OnClick");
				break;
			case "key":
				Input.keyDown = Enum.Parse<KeyCode>(w[1]);
				InputManager.lastInputType = BindingSourceType.KeyBindingSource;
				break;
			case "pad":
				InputManager.lastInputType = BindingSourceType.DeviceBindingSource;
				break;
			case "mouse":
				Input.mouseDelta = new Vector2(Number(w[1]), Number(w[2]));
				InputManager.lastInputType = BindingSourceType.MouseBindingSource;
				break;
			case "tap":
				Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
				Input.mouseDown = true;
				InputManager.lastInputType = BindingSourceType.MouseBindingSource;
				break;
			case "type":
				// Takes the rest of the line after the command word with inner spaces kept, so
				// "type  my seed " gives "my seed". A focused object with a UIInput is needed.
				UICamera.selectedObject.GetComponent<UIInput>().value = line.Trim().Substring(4).Trim();
				break;
			case "touch":
				// The other object is the first active one with that tag; First throws when there
				// is none, and Main reports that as an error.
				GameObject touched = Named(w[1]), other = Player.All().First(g => g.activeInHierarchy && g.CompareTag(w[2]));
				touched.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
				if (w[2] == "Floor") touched.SendMessage("OnCollisionEnter", new Collision(other));
				break;
			case "send":
				Named(w[1]).SendMessage(w[2]);
				break;
			case "wait":
				// The closing Frame makes the last one, so "wait 0.5" gives 30 frames, 29 here
				// plus 1 below, and "wait 0" still runs one.
				for (int i = (int) Math.Round(Number(w[1]) * 60); i > 1; i--)
					Player.Frame();
				break;
			case "show":
				// Looks up with Player.Find's second argument true, where Named passes false. It
				// returns before the closing frame, so showing never advances time.
				Show(Player.Find(w[1], true) ?? throw new ArgumentException("no object " + w[1]));
				return;
			case "load":
				Application.LoadLevel(w[1]);
				break;
		}
		Player.Frame();
	}

	static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static void Show(GameObject g) {
		// The first match wins, label before input before widget, so a UILabel, itself a UIWidget,
		// prints its text rather than its alpha.
		string more = g.GetComponent<UILabel>() is UILabel label ? ", text " + label.text
			: g.GetComponent<UIInput>() is UIInput input ? ", text " + input.value
			: g.GetComponent<UIWidget>() is UIWidget widget ? ", alpha " + widget.alpha.ToString("F2", CultureInfo.InvariantCulture) : "";
		Console.WriteLine(g.name + " at " + g.transform.position + ", rotation " + g.transform.eulerAngles + (g.activeInHierarchy ? ", active" : ", inactive") + more);
	}
}
