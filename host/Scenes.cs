// The scenes, built in code as the scene files would hold them: objects, references, prefabs
// (kept out of the running scene) and buttons wired to their handlers. Other names load empty.
using System;
using System.Linq;
using UnityEngine;

public static partial class Host {
	/// <summary>
	/// Picks the builder for a scene name. TestList gets only an object carrying a TestList, and an
	/// unknown name builds nothing.
	/// </summary>
	static void Build(string scene) {
		switch (scene) {
			case "MainMenu": MainMenuScene(); break;
			case "ProceduralGeneration": RoomScene(); break;
			case "Intro": IntroScene(); break;
			case "Photograph": PhotographScene(); break;
			case "TestList": New("TestList").AddComponent<TestList>(); break;
		}
	}

	/// <summary>
	/// The object starts as a root. SetParent with worldPositionStays false keeps local values, so
	/// x, y and z are offsets from the parent.
	/// </summary>
	static GameObject New(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Returns the new component, not its object; callers reach the object through gameObject.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component => New(name, parent).AddComponent<T>();

	/// <summary>
	/// The host's click command sends OnClick, which the listener forwards to onClick; the
	/// GameObject the listener passes is dropped.
	/// </summary>
	static GameObject Button(string name, GameObject parent, Action onClick) {
		GameObject button = New(name, parent);
		UIEventListener.Get(button).onClick = go => onClick();
		return button;
	}

	/// <summary>
	/// A clip here carries only its name.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void MainMenuScene() {
		MainMenu menu = Add<MainMenu>("MainMenu");
		menu.titlePanel = New("Title");
		menu.homePanel = New("Home");
		// Each handler is a method group bound to this menu, and each button becomes a child of
		// the Home panel, in this order.
		foreach (var (name, onClick) in new (string, Action)[] {
			("PlayButton", menu.playButtonClicked), ("LitterboxButton", menu.LitterboxClicked), ("HowToPlayButton", menu.howToPlayClicked),
			("OptionsButton", menu.optionsClicked), ("QuitButton", menu.quitClicked), ("KickstarterButton", menu.KickstarterClicked),
			("ReleaseNotesButton", menu.ReleaseNotesClicked), ("BugButton", menu.BugButtonClicked), ("FeedbackButton", menu.FeedbackButtonClicked),
			("ProceduralButton", menu.ProceduralClicked), ("SupermarketButton", menu.SupermarketClicked) })
			Button(name, menu.homePanel, onClick);
		// GameObject.Find sees these buttons because Home and its children are active at this
		// point.
		menu.optionsButton = GameObject.Find("OptionsButton");
		GameObject quit = GameObject.Find("QuitButton");
		GameObject[] links = { GameObject.Find("ReleaseNotesButton"), GameObject.Find("BugButton"), GameObject.Find("FeedbackButton") };
		// Down from Quit leads to ReleaseNotes, and Up from each of the three links leads back to
		// Quit; UICamera.Update follows these links on the arrow keys.
		quit.AddComponent<UIKeyNavigation>().onDown = links[0];
		foreach (GameObject link in links)
			link.AddComponent<UIKeyNavigation>().onUp = quit;
		menu.earlyAccessPanel = New("EarlyAccess");
		Button("CloseButton", menu.earlyAccessPanel, menu.HideEarlyAccess);

		HowToPlayPanel howTo = menu.howToPlayPanel = Add<HowToPlayPanel>("HowToPlayPanel");
		howTo.keyboardControls = New("KeyboardControls", howTo.gameObject);
		howTo.gamepadControls = New("GamepadControls", howTo.gameObject);
		howTo.ouyaControls = New("OuyaControls", howTo.gameObject);
		howTo.backButton = Button("HowToPlayBackButton", howTo.gameObject, menu.showHome);
		howTo.mainMenu = menu;
		OptionsPanel options = menu.optionsDesktop = Add<OptionsPanel>("OptionsPanel");
		// One child per OptionScreens name in declaration order, so screens[i] is named after the
		// i-th name, which is how OptionsPanel.Show indexes them.
		options.screens = Enum.GetNames(typeof(OptionScreens)).Select(n => New(n, options.gameObject)).ToArray();
		options.backButton = Button("OptionsBackButton", options.gameObject, menu.showHome);
		// Wake visits only active objects, so it skips these panels; their Awake runs when
		// SetActive(true) first shows them.
		howTo.gameObject.SetActive(false);
		options.gameObject.SetActive(false);

		// The camera stands at (0, 1, 10), and its UICamera moves focus along UIKeyNavigation
		// links.
		GameObject camera = New("MenuCamera", null, 0, 1, 10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		menu.menuCamera = camera.AddComponent<UICamera>();
		camera.AddComponent<MoveMenuCamera>().catSelectPos = new Vector3(4, 2, 0);
		New("GameManager").AddComponent<GameManager>();
		New("SteamScript").AddComponent<SteamScript>();
	}

	static void RoomScene() {
		RoomManager room = Add<RoomManager>("RoomManager");
		room.levelUpSound = Clip("LevelUp");
		// 1 << 8 is 256, the mask bit for layer 8, which the wall below is put on.
		room.physLayerMask = 1 << 8;
		GameObject floor = New("Floor", null, 0, -0.5f, 0);
		// The host's touch command with tag Floor also sends OnCollisionEnter, passing the first
		// active object tagged Floor.
		floor.tag = "Floor";
		floor.transform.localScale = new Vector3(40, 1, 40);
		floor.AddComponent<Collider>();
		GameObject wall = New("Wall", null, 0, 1, 5);
		wall.layer = 8;
		wall.transform.localScale = new Vector3(10, 2, 0.2f);
		wall.AddComponent<Collider>();
		GameObject cat = New("Cat", null, 0, 0.5f, 0);
		cat.tag = "Player";
		cat.AddComponent<Collider>();
		// The paw sits 0.5 ahead of the cat along z and is tagged Paw.
		// DamageableObject.OnTriggerEnter answers that tag with HitObject at the paw's position.
		GameObject paw = New("Paw", cat, 0, 0, 0.5f);
		paw.tag = "Paw";
		paw.AddComponent<Collider>();
		GameObject camera = New("CatCamera", null, 0, 1, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();
		camera.AddComponent<SmoothMouseLook>();

		// One set of break pieces, kept as a prefab, is shared by every box that Box makes.
		GameObject pieces = Player.Prefab(New("BoxPieces"));
		New("Piece", pieces, -0.2f, 0, 0).AddComponent<Rigidbody>();
		New("Piece", pieces, 0.2f, 0, 0).AddComponent<Rigidbody>();
		// Makes the box itself a prefab and its content a separate prefab, then sets the shared
		// pieces, the key flag and the clips.
		GameObject Box(string name, string content, bool key) {
			TreasureBox box = Add<TreasureBox>(name);
			Player.Prefab(box.gameObject);
			box.spawnObj = Player.Prefab(New(content));
			box.breakPieces = pieces;
			box.containsKey = key;
			box.audios.hitAudio1 = Clip("BoxHit");
			box.breakSound = Clip("BoxBreak");
			box.breakSoundKey = Clip("KeyBoxBreak");
			return box.gameObject;
		}
		// This one upgrade box prefab goes to both dispensers, the toilet paper, the trigger and
		// the spawner.
		GameObject upgradeBox = Box("TreasureBox", "Upgrade", false);
		GameObject hitParticles = Player.Prefab(New("HitParticles"));
		// SpinnerBall is passed here too, so it derives from UpgradeDispenser. The particles child
		// takes the object's name, as in SpinnerBallParticles.
		void Dispenser(UpgradeDispenser dispenser) {
			dispenser.hitpoints = 3;
			dispenser.hitAudio1 = Clip("DispenserHit");
			dispenser.hitParticles = hitParticles;
			dispenser.treasureBox = upgradeBox;
			dispenser.interactParticles = New(dispenser.gameObject.name + "Particles", dispenser.gameObject);
		}
		Dispenser(Add<UpgradeDispenser>("UpgradeDispenser"));
		// The ball is a child of Post at (3, 0, 3) with no offset, so its world position is (3, 0,
		// 3).
		Dispenser(Add<SpinnerBall>("SpinnerBall", New("Post", null, 3, 0, 3)));

		ToiletPaper paper = Add<ToiletPaper>("ToiletPaper");
		paper.thisRB = paper.gameObject.AddComponent<Rigidbody>();
		paper.paperRollRB = Add<Rigidbody>("Roll", paper.gameObject);
		// The sheet prefab gets a Top child at its origin and a Bottom child 0.4 above it.
		paper.paperSheet = Player.Prefab(New("PaperSheet"));
		paper.paperSheet.AddComponent<Rigidbody>();
		paper.paperSheet.AddComponent<HingeJoint>();
		New("Top", paper.paperSheet);
		New("Bottom", paper.paperSheet, 0, 0.4f, 0);
		paper.treasureBox = upgradeBox;
		paper.interactParticles = New("ToiletPaperParticles", paper.gameObject);
		UpgradeDispenserTrigger trigger = Add<UpgradeDispenserTrigger>("UpgradeDispenserTrigger");
		trigger.treasureBox = upgradeBox;
		trigger.interactParticles = New("TriggerParticles", trigger.gameObject);

		TreasureSpawner spawner = Add<TreasureSpawner>("TreasureSpawner");
		spawner.upgradeBox = upgradeBox;
		spawner.powerUpBox = Box("PowerUpBox", "PowerUp", false);
		GameObject table = New("Table", null, -3, 0.5f, -3);
		// The spawner is a child of the table at (-3, 0.5, -3) and uses the table's collider as
		// its surface. Its box holds a key.
		SpawnTreasureBox boxSpawner = Add<SpawnTreasureBox>("SpawnTreasureBox", table);
		boxSpawner.spawnSurface = table.AddComponent<Collider>();
		boxSpawner.treasureBox = Box("KeyBox", "Key", true);

		GameObject starwhal = New("Starwhal", null, 0, 0.5f, 2);
		// The heart is a child of the starwhal. The PhysObj and the object to destroy are both the
		// whole starwhal.
		StarwhalHeart heart = Add<StarwhalHeart>("StarwhalHeart", starwhal);
		heart.physObjScr = starwhal.AddComponent<PhysObj>();
		heart.destroyObj = starwhal;
		SpawnRandomPhysObj randomObjs = Add<SpawnRandomPhysObj>("SpawnRandomPhysObj");
		// The spawn object is centred at (0, 3, -6) and scaled 4 by 1 by 4, with its own collider
		// and objLimit 5.
		randomObjs.transform.localPosition = new Vector3(0, 3, -6);
		randomObjs.transform.localScale = new Vector3(4, 1, 4);
		randomObjs.thisCollider = randomObjs.gameObject.AddComponent<Collider>();
		randomObjs.objLimit = 5;
		// A single list holding a Mug prefab of mass 1 and a Couch prefab of mass 40.
		randomObjs.objLists.Add(new ObjList { objList = new[] { PhysPrefab("Mug", 1), PhysPrefab("Couch", 40) } });
		NewAchievement achievement = Add<NewAchievement>("NewAchievement");
		achievement.thisWidget = achievement.gameObject.AddComponent<UIWidget>();
		// The litterbox panel exists only if LevelManager.isLitterbox is already true when this
		// scene is built.
		if (LevelManager.isLitterbox) LitterboxPanel();
	}

	/// <summary>
	/// Makes a prefab with a Rigidbody of the given mass and a PhysObj.
	/// </summary>
	static GameObject PhysPrefab(string name, float mass) {
		GameObject prefab = Player.Prefab(New(name));
		prefab.AddComponent<Rigidbody>().mass = mass;
		prefab.AddComponent<PhysObj>();
		return prefab;
	}

	static void LitterboxPanel() {
		LitterboxOptions options = Add<LitterboxOptions>("LitterboxOptions");
		GameObject panel = options.gameObject;
		options.levelGrid = Add<UIGrid>("LevelGrid", panel);
		options.seedInput = Add<UIInput>("SeedInput", panel);
		// This UIInput calls each onChange handler when its value changes, so the host's type
		// command on a focused seed box runs SeedInputChanged.
		options.seedInput.onChange.Add(options.SeedInputChanged);
		options.seedInputKeyNav = options.seedInput.gameObject.AddComponent<UIKeyNavigation>();
		options.goButton = Button("GoButton", panel, options.GoButtonClicked);
		options.startButton = New("StartButton", panel);
		options.deleteConfirmPanel = New("DeleteConfirmPanel", panel);
		options.deleteConfirmLabel = Add<UILabel>("DeleteConfirmLabel", options.deleteConfirmPanel);
		Button("YesButton", options.deleteConfirmPanel, options.DeleteLevel);
		// The No button is also stored as deleteDataConfirmStart, and the confirm panel is hidden
		// right after.
		options.deleteDataConfirmStart = Button("NoButton", options.deleteConfirmPanel, options.DeleteCancel);
		options.deleteConfirmPanel.SetActive(false);

		// NGUITools.AddChild copies through Clone, which points deleteButton, seedLabel and
		// typeLabel at the copy's own children.
		SavedLevelButton button = Add<SavedLevelButton>("SavedLevelButton");
		options.savedLevelButton = Player.Prefab(button.gameObject);
		button.gameObject.AddComponent<UIKeyNavigation>();
		// The highlight starts hidden, and copies keep it that way because CopyTree copies each
		// object's active flag.
		New("Highlight", button.gameObject).SetActive(false);
		button.deleteButton = New("DeleteButton", button.gameObject);
		button.seedLabel = Add<UILabel>("SeedLabel", button.gameObject);
		button.typeLabel = Add<UILabel>("TypeLabel", button.gameObject);
	}

	static void IntroScene() {
		StartIntroCinematic intro = Add<StartIntroCinematic>("Intro");
		// Two fur materials; the cat starts with the first, TabbyFur.
		intro.furMaterials = new[] { new Material { name = "TabbyFur" }, new Material { name = "GingerFur" } };
		intro.cat = New("Cat");
		intro.cat.AddComponent<Renderer>().material = intro.furMaterials[0];
	}

	static void PhotographScene() {
		New("Photograph").AddComponent<PhotographObjs>();
		GameObject camera = New("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// The lamp stands at (0, 0, 5), and the vase, a collider on a stand, stands at (2, 0, 5).
		New("Lamp", null, 0, 0, 5).AddComponent<Collider>();
		Add<Collider>("Vase", New("VaseStand", null, 2, 0, 5));
	}
}
