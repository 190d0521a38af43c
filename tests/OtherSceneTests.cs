using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class OtherSceneTests : HostTest {
	[Fact]
	public void IntroCyclesTheCatsFur() {
		Host.Start();
		Time.timeScale = 0;
		Run("load Intro");
		Assert.True(Time.timeScale == 1 && Cursor.lockState == CursorLockMode.Locked && !Cursor.visible);
		Run("send Intro ChangeMaterial");
		Assert.Equal("GingerFur", Find("Cat").GetComponent<Renderer>().material.name);
		Run("send Intro ChangeMaterial");
		Assert.Equal("TabbyFur", Find("Cat").GetComponent<Renderer>().material.name);
	}

	[Fact]
	public void PhotographSavesTheTappedObject() {
		Host.Start();
		Run("load Photograph", "tap 10 10");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Directory.Exists("Assets"));
		Run("tap 1376 540");
		Assert.Equal(new[] { "Assets/GUI/PhysObjSprites/Vase.png" }, Directory.GetFiles("Assets/GUI/PhysObjSprites").Select(f => f.Replace('\\', '/')));
		Assert.Contains("Screenshot 'Vase.png' saved at Assets/GUI/PhysObjSprites.", Lines);
	}

	[Fact]
	public void TestListTimersRunOut() {
		Host.Start();
		Run("load TestList", "key A", "wait 24");
		Assert.Equal(6, Lines.Count(l => l.StartsWith("Adding ")));
		Assert.Equal(5, Lines.Count(l => l.StartsWith("Done! Removing ")));
		Assert.DoesNotContain(Lines, l => l.StartsWith("List is empty!"));
		Run("wait 1.1");
		Assert.Contains("Done! Removing String 5", Lines);
		Assert.Contains(Lines, l => l.StartsWith("List is empty!"));
	}
}
