using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoomTests : HostTest {
	int Count(string line) => Lines.Count(l => l == line);

	void Open() {
		Host.Start();
		Run("click PlayButton");
	}

	[Fact]
	public void DispenserPaysOutOnItsLastHitpoint() {
		Open();
		Run("touch UpgradeDispenser Paw", "touch UpgradeDispenser Paw");
		Assert.Equal(2, Count("sound DispenserHit played"));
		Assert.Equal(2, Count("HitParticles(Clone) created"));
		Assert.Equal(0, Count("sound LevelUp played"));
		Run("touch UpgradeDispenser Paw", "touch UpgradeDispenser Paw");
		Assert.Equal(3, Count("sound DispenserHit played"));
		Assert.Equal(1, Count("sound LevelUp played"));
		Assert.Equal(1, GameManager.catToysPlayedWith);
		Assert.False(Shown("UpgradeDispenserParticles"));
		Assert.Contains(Player.All(), g => g.name == "TreasureBox(Clone)" && g.transform.position == new Vector3(0, 3, 0));
	}

	[Fact]
	public void SpinnerBallSpinsRoundItsPostToAStop() {
		Open();
		Transform ball = Find("SpinnerBall").transform;
		Vector3 before = ball.position;
		Run("touch SpinnerBall Paw", "wait 1");
		Assert.NotEqual(before, ball.position);
		Assert.Equal(1, Count("sound DispenserHit played"));
		Run("wait 3.1");
		Vector3 stopped = ball.position;
		Run("wait 1");
		Assert.Equal(stopped, ball.position);
		Assert.Equal(0.908f, Vector3.Distance(ball.position, ball.parent.position), 3);
	}

	[Fact]
	public void ToiletPaperUnrollsThenPaysOutOnce() {
		Open();
		for (int i = 0; i < 15; i++) Run("touch ToiletPaper Paw");
		Assert.Equal(15, Find("ToiletPaper").GetComponentsInChildren(typeof(HingeJoint)).Length);
		Assert.Equal(0, Count("sound LevelUp played"));
		Run("touch ToiletPaper Paw", "touch ToiletPaper Paw");
		Assert.Equal(15, Count("PaperSheet(Clone) created"));
		Assert.Equal(1, Count("sound LevelUp played"));
		Assert.Equal(1, GameManager.catToysPlayedWith);
		Assert.False(Shown("ToiletPaperParticles"));
	}

	[Fact]
	public void TriggerDropsABoxForThePlayerOnce() {
		Open();
		Run("touch UpgradeDispenserTrigger Paw");
		Assert.Equal(0, Count("sound LevelUp played"));
		Run("touch UpgradeDispenserTrigger Player", "touch UpgradeDispenserTrigger Player");
		Assert.Equal(1, Count("sound LevelUp played"));
		Assert.False(Shown("TriggerParticles"));
	}

	[Fact]
	public void TreasureBoxBreaksOnTheFloor() {
		Open();
		Run("touch UpgradeDispenserTrigger Player", "touch TreasureBox(Clone) Paw");
		Assert.Equal(1, Count("sound BoxHit played"));
		Run("touch TreasureBox(Clone) Floor");
		Assert.Equal(new[] { "BoxPieces(Clone) created", "sound BoxBreak played", "Upgrade(Clone) created", "TreasureBox(Clone) destroyed" },
			Lines.SkipWhile(l => l != "BoxPieces(Clone) created").Where(l => !l.StartsWith("Mug")).Take(4));
		Component[] pieces = Find("BoxPieces(Clone)").GetComponentsInChildren(typeof(Rigidbody));
		Assert.True(((Rigidbody) pieces[0]).velocity.x < 0 && ((Rigidbody) pieces[1]).velocity.x > 0);
	}

	[Theory]
	[InlineData(false, "sound KeyBoxBreak played", 1)]
	[InlineData(true, "sound BoxBreak played", 0)]
	public void KeyBoxKeepsItsKeyInTheLitterbox(bool litterbox, string sound, int keys) {
		Host.Start();
		Run(litterbox ? "click LitterboxButton" : "click PlayButton", "touch KeyBox(Clone) Floor");
		Assert.Equal(1, Count(sound));
		Assert.Equal(keys, Count("Key(Clone) created"));
	}

	[Theory]
	[InlineData(false, 1, "PowerUpBox(Clone) created")]
	[InlineData(false, 2, "TreasureBox(Clone) created")]
	[InlineData(true, 1, "TreasureBox(Clone) created")]
	public void TreasureSpawnerPicksABox(bool done, int seed, string box) {
		Host.Start();
		Action<string> build = Player.loadScene;
		Player.loadScene = scene => {
			build(scene);
			if (done) Find("RoomManager").GetComponent<RoomManager>().done = true;
		};
		UnityEngine.Random.InitState(seed);
		Run("click PlayButton");
		Assert.Equal(box, Lines.First(l => l.EndsWith("Box(Clone) created") && !l.StartsWith("Key")));
		Assert.Null(Find("TreasureSpawner"));
		Assert.Contains(Player.All(), g => g.name == "KeyBox(Clone)" && g.transform.position == Find("SpawnTreasureBox").transform.position + new Vector3(0, 0.63f, 0));
	}

	[Fact]
	public void StarwhalHeartCountsOnceAndBreaks() {
		Open();
		Run("touch StarwhalHeart Paw", "touch StarwhalHeart Paw");
		Assert.Equal(1, LevelManager.roomManager.objectsKnocked);
		Run("wait 2.3");
		Assert.NotNull(Find("Starwhal"));
		Run("wait 0.2");
		Assert.Null(Find("Starwhal"));
	}

	[Fact]
	public void StarwhalHeartIgnoresAPawThroughTheWall() {
		Open();
		Find("Cat").transform.position = new Vector3(0, 0.5f, 8);
		Run("touch StarwhalHeart Paw", "wait 3");
		Assert.Equal(0, LevelManager.roomManager.objectsKnocked);
		Assert.NotNull(Find("Starwhal"));
	}

	[Fact]
	public void RandomObjectsAreLightAndInsideTheSpawner() {
		Open();
		Run("wait 10");
		GameObject[] spawned = Find("Objects").GetComponentsInChildren(typeof(Rigidbody)).Select(r => r.gameObject).ToArray();
		Assert.Equal(5, spawned.Length);
		Bounds area = Find("SpawnRandomPhysObj").GetComponent<Collider>().bounds;
		foreach (GameObject g in spawned) {
			Assert.Equal("Mug(Clone)", g.name);
			Assert.Null(g.GetComponent<PhysObj>());
			Assert.False(g.GetComponent<Rigidbody>().isKinematic);
			Vector3 p = g.transform.position;
			Assert.True(p.x >= area.min.x && p.x <= area.max.x && p.y >= area.min.y && p.y <= area.max.y && p.z >= area.min.z && p.z <= area.max.z);
		}
	}

	[Fact]
	public void MouseLookIsSmoothedAndPitchHeld() {
		Open();
		Transform camera = Find("CatCamera").transform;
		Run("wait 1", "mouse 17 0");
		Assert.Equal(1, camera.eulerAngles.y, 2);
		Run("wait 1");
		Assert.Equal(34, camera.eulerAngles.y, 2);
		Run("mouse 0 100", "wait 1");
		Assert.Equal(300, camera.eulerAngles.x, 2);
		Run("mouse 0 -100", "wait 1");
		Assert.Equal(60, camera.eulerAngles.x, 2);
	}

	[Fact]
	public void AchievementHoldsFadesAndGoes() {
		Open();
		UIWidget widget = Find("NewAchievement").GetComponent<UIWidget>();
		Run("wait 2.9");
		Assert.Equal(1, widget.alpha);
		Run("wait 1.1");
		Assert.InRange(widget.alpha, 0.4f, 0.6f);
		Run("wait 1.1");
		Assert.Null(Find("NewAchievement"));
	}
}
