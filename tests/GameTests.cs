/*
 * xUnit tests that play the game through Host. Each test gets a fresh scene, built in the
 * constructor and run for one frame, and then taps buttons, runs frames and checks fields,
 * positions and printed lines. Console output goes to a StringWriter, so Said can count what the
 * scripts printed since the build. Until runs frames until a condition holds or it gives up.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	readonly StringWriter output = new();
	static GameObject Zombie => GameObject.Find("ZombieImage(Clone)");
	static float Scale => Zombie.transform.localScale.x;

	/// <summary>
	/// xUnit makes a new instance for each test, so this constructor rebuilds the scene before
	/// every test.
	/// </summary>
	public GameTests() {
		Console.SetOut(output);
		Host.Build();
		Engine.Run(0f);
	}

	/// <summary>
	/// Checks before each frame and gives up after 1000 frames (20 s of engine time); it returns
	/// whether the condition was finally met, and runs no frame if it already holds.
	/// </summary>
	static bool Until(Func<bool> reached) {
		for(int frame = 0; frame < 1000 && !reached(); frame++) {
			Engine.Run(0f);
		}
		return reached();
	}

	/// <summary>
	/// Counts the lines containing the text across all output since the constructor, so repeats add
	/// up.
	/// </summary>
	int Said(string line) => output.ToString().Split('\n').Count(l => l.Contains(line));

	[Fact]
	public void MenuButtonsSlideDownIntoPlaceAndMoreGamesOpensTheStore() {
		var buttons = new[] { Host.menu.startButton, Host.menu.moreGamesButton, Host.menu.quitButton };
		Assert.Equal(new[] { 330f, 500f, 650f }, buttons.Select(b => b.localPosition.y));
		Engine.Run(2.5f);
		Assert.Equal(new[] { 0f, 0f, 0f }, buttons.Select(b => b.localPosition.y));
		Host.Tap("moregames");
		Assert.Equal(1, Said("opens https://play.google.com/store/apps/developer"));
	}

	[Fact]
	public void CarouselSlidesOneSlotLeftAndBackRight() {
		var c = Host.carousel;
		var items = new[] { c.objOne, c.objTwo, c.objThree, c.objFour };
		Vector3[] Places() => items.Select(o => o.transform.localPosition).ToArray();
		float[] Alphas() => items.Select(o => o.GetComponentInChildren<Image>().color.a).ToArray();
		float[] Scales() => new[] { c.objOne.transform.localScale.x, c.objThree.transform.localScale.x };
		var start = Places();
		Host.Tap("left");
		// 0.3 s is 15 frames at the fixed 0.02 s step.
		Engine.Run(0.3f);
		Assert.Equal(new[] { start[1], start[3], start[0], start[2] }, Places());
		// The first two values are the x scales of objOne and objThree, and the last four are the
		// alphas of the items in order.
		Assert.Equal(new[] { 4f, 200f, 1f, 0f, 1f, 1f }, Scales().Concat(Alphas()));
		Host.Tap("right");
		Engine.Run(0.3f);
		Assert.Equal(start, Places());
		Assert.Equal(new[] { 200f, 4f, 1f, 1f, 1f, 0f }, Scales().Concat(Alphas()));
	}

	[Fact]
	public void EachCubeShowsItsOwnImageAndLeavingHidesAll() {
		var images = new[] { Host.room.imageOne, Host.room.imageTwo, Host.room.imageThree };
		Host.Tap("cube2");
		Assert.Equal(new[] { false, true, false }, images.Select(i => i.activeSelf));
		Host.Tap("cube1");
		Host.Tap("cube3");
		Assert.All(images, i => Assert.True(i.activeSelf));
		Host.Tap("leave");
		Assert.All(images, i => Assert.False(i.activeSelf));
	}

	[Fact]
	public void CameraFeedPlaysBehindTheGame() {
		Assert.True(((WebCamTexture)GameObject.Find("CameraFeed").GetComponent<RawImage>().texture).isPlaying);
	}

	[Fact]
	public void MusicPlaysOnlyAtTheMenu() {
		Assert.True(Host.music.isPlaying);
		Host.Tap("start");
		Assert.True(Until(() => !Host.music.isPlaying));
		Host.Tap("menu");
		Assert.True(Until(() => Host.music.isPlaying));
	}

	[Fact]
	public void OneZombieSpawnsOnlyInTheGameAndTheCountdownFreezesWhilePaused() {
		var spawn = Host.shoot.spawnPoint;
		Engine.Run(5f);
		Assert.Null(Zombie);
		Host.Tap("start");
		Assert.True(Until(() => spawn.totalMiliseconds < 150f));
		Host.Tap("pause");
		float left = spawn.totalMiliseconds;
		Engine.Run(3f);
		Assert.Equal(left, spawn.totalMiliseconds);
		// Set straight back to 1, with no tap, so scaled time and the countdown move again.
		Time.timeScale = 1;
		Assert.True(Until(() => Zombie));
		Engine.Run(0.2f);
		// After 0.2 s more, exactly one clone hangs under the spawn parent.
		Assert.Single(spawn.parentObject.children, t => t.gameObject.name == "ZombieImage(Clone)");
	}

	[Fact]
	public void ZombieGrowsFromAFifthUntilItEatsYourBrains() {
		Host.Tap("start");
		Assert.True(Until(() => Zombie));
		var zombie = Zombie;
		var prefab = Host.shoot.spawnPoint.spawnedObject.GetComponent<ZombieScript>();
		Assert.InRange(Scale, 0.2f, 0.25f);
		Assert.Contains(zombie.GetComponent<Image>().sprite, prefab.spriteArray);
		Assert.Contains(zombie.GetComponent<AudioSource>().clip, prefab.clipArray);
		Assert.True(Until(() => !zombie));
		Assert.Equal("Killed: 0\nTry Again", Host.pause.myPauseText.text);
		Assert.True(Host.pause.pausePanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void ShotsKillOnlyInTheWindowArePacedAndUseAmmo() {
		var shoot = Host.shoot;
		Host.Tap("start");
		Assert.True(Until(() => Zombie && Scale >= 0.8f));
		Host.Tap("shoot");
		Assert.False(Zombie);
		Assert.Equal((1, 5, false), (shoot.killedZombieCounter, shoot.ammoAmount, shoot.spawnPoint.isFinished));
		Host.Tap("shoot");
		Assert.Equal(5, shoot.ammoAmount);
		Assert.True(Until(() => Zombie));
		Host.Tap("shoot");
		Assert.True(Zombie);
		Assert.Equal((1, 4), (shoot.killedZombieCounter, shoot.ammoAmount));
		// Emptying the ammo by hand makes the next shot take the out-of-ammo path.
		shoot.ammoAmount = 0;
		Host.Tap("shoot");
		Assert.Equal((shoot.outOFAmmo, 0), (shoot.shotAudioS.clip, shoot.ammoAmount));
		Host.Tap("reload");
		Assert.Equal(6, shoot.ammoAmount);
		Host.Tap("bazooka1");
		// Waits for the shot sound to end before firing the bazooka.
		Assert.True(Until(() => !shoot.shotAudioS.isPlaying));
		Host.Tap("shoot");
		Assert.True(Until(() => GameObject.Find("Explosion(Clone)")));
	}

	[Fact]
	public void EveryThirdPauseShowsAnInterstitialAndTheMenuAnAdASecondLater() {
		// Six pauses should give two interstitial lines.
		for(int i = 0; i < 6; i++) {
			Host.Tap("pause");
		}
		Assert.Equal(2, Said("interstitial"));
		Host.shoot.ammoAmount = 1;
		Host.shoot.killedZombieCounter = 3;
		Host.Tap("again");
		Assert.Equal((6, 0, 1f, false), (Host.shoot.ammoAmount, Host.shoot.killedZombieCounter, Time.timeScale, Host.pause.pausePanel.activeSelf));
		Host.Tap("start");
		// Runs 50 frames, plus the one frame every tap adds.
		Host.Tap("wait 1");
		Host.Tap("pause");
		Host.Tap("menu");
		// After 0.8 s the ad has not been shown and the camera is back at x 0; 0.2 s later it has
		// been shown once.
		Engine.Run(0.8f);
		Assert.Equal((0f, 0), (Camera.main.transform.position.x, Said("Unity ad")));
		Engine.Run(0.2f);
		Assert.Equal(1, Said("Unity ad"));
	}
}
