// The host's part (the engine's scene and button taps in the game): builds the scene with every public field
// wired, then takes a tap a line from standard input, runs a frame after each and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the wired scripts that Build fills and that Tap, Status and the tests read, so Build has
/// to run before any of them; each later Build replaces every field.
/// </summary>
public static class Host {
	public static PauseMenu pause;
	public static ShootScript shoot;
	public static MoveUI menu;
	public static SlidingMenu carousel;
	public static MakeThirdScene room;
	public static AudioSource music;

	/// <summary>
	/// Creates the object with the given components and hangs it under parent; a null parent leaves
	/// it at the scene root.
	/// </summary>
	static GameObject Make(string name, Transform parent, params Type[] types) {
		var g = new GameObject(name, types);
		g.transform.parent = parent;
		return g;
	}

	static GameObject Picture(string name, Transform parent, bool active = true) {
		var g = Make(name, parent, typeof(RectTransform), typeof(Image));
		g.SetActive(active);
		return g;
	}

	static Text Label(string name, Transform parent) => Make(name, parent, typeof(RectTransform), typeof(Text)).GetComponent<Text>();

	/// <summary>
	/// Puts an AudioSource on a root object of its own; the clip may be null, as it is for the shot
	/// source.
	/// </summary>
	static AudioSource Sound(string name, AudioClip clip) {
		var source = Make(name, null).AddComponent<AudioSource>();
		source.clip = clip;
		return source;
	}

	/// <summary>
	/// The Image sits on a child, not on the item, so the tests read the item's alpha through
	/// GetComponentInChildren.
	/// </summary>
	static GameObject Item(string name, Transform parent) {
		var g = Make(name, parent, typeof(RectTransform));
		Picture(name + " image", g.transform);
		return g;
	}

	public static void Build() {
		// Empties the scene and resets time first, so each Build (one per test) starts from
		// nothing instead of adding to the last one.
		Engine.Clear();
		new GameObject("Main Camera", typeof(Camera));
		music = Sound("Music", new AudioClip("menu music", 30f));
		music.gameObject.AddComponent<SoundScript>();
		var canvas = Make("Canvas", null, typeof(RectTransform)).transform;

		// One object carries the pause menu, the shooting and both ad scripts, so the pause menu
		// takes its references from its own object.
		var big = Make("_BigBro", null, typeof(PauseMenu), typeof(ShootScript), typeof(UnityADSScript), typeof(GoogleMobileAdsDemoScript));
		pause = big.GetComponent<PauseMenu>();
		shoot = big.GetComponent<ShootScript>();
		pause.shootScript = shoot;
		pause.googleADS = big.GetComponent<GoogleMobileAdsDemoScript>();
		pause.unityADS = big.GetComponent<UnityADSScript>();
		pause.pausePanel = Picture("PausePanel", canvas);
		pause.myPauseText = Label("PauseText", pause.pausePanel.transform);
		pause.screamSource = Sound("Scream", new AudioClip("scream", 1.5f));
		shoot.ammoText = Label("Ammo", canvas);
		shoot.scoreText = Label("Score", canvas);
		shoot.imageRife = Picture("Rifle", canvas);
		// The bazooka pictures start hidden, so the rifle is the weapon shown at first.
		shoot.imageBazooka1 = Picture("Bazooka1", canvas, false);
		shoot.imageBazooka2 = Picture("Bazooka2", canvas, false);
		shoot.shotAudioS = Sound("Shot", null);
		shoot.rifeSound = new AudioClip("rifle shot", 0.5f);
		shoot.bazooka1Sound = new AudioClip("bazooka 1 shot", 0.8f);
		shoot.bazooka2Sound = new AudioClip("bazooka 2 shot", 0.8f);
		shoot.outOFAmmo = new AudioClip("out of ammo", 0.3f);
		shoot.reloadSound = new AudioClip("reload", 0.6f);
		// Engine.Prefab takes the explosion out of the scene, so only the copies that Instantiate
		// makes, named "Explosion(Clone)", show up.
		shoot.explosionPrefab = Engine.Prefab(new GameObject("Explosion", typeof(RectTransform), typeof(Image)));

		var spawn = Make("SpawnPoint", canvas, typeof(SpawnZombieScript)).GetComponent<SpawnZombieScript>();
		spawn.totalMiliseconds = 200f;
		spawn.parentObject = canvas;
		// The zombie prefab is set up outside the scene; Instantiate copies its public fields, so
		// every spawned clone gets these sprite and clip arrays.
		spawn.spawnedObject = Engine.Prefab(new GameObject("ZombieImage", typeof(RectTransform), typeof(Image), typeof(AudioSource), typeof(ZombieScript)));
		var zombie = spawn.spawnedObject.GetComponent<ZombieScript>();
		zombie.spriteArray = new[] { new Sprite(), new Sprite() };
		zombie.clipArray = new[] { new AudioClip("groan 1", 2f), new AudioClip("groan 2", 2f) };
		shoot.spawnPoint = pause.spawnTimer = spawn;

		menu = Make("Menu", canvas, typeof(MoveUI)).GetComponent<MoveUI>();
		menu.startButton = Picture("StartButton", canvas).transform;
		menu.moreGamesButton = Picture("MoreGamesButton", canvas).transform;
		menu.quitButton = Picture("QuitButton", canvas).transform;
		menu.gameObject.AddComponent<MoreGamesLink>();

		carousel = Make("Carousel", canvas, typeof(SlidingMenu)).GetComponent<SlidingMenu>();
		carousel.objOne = Item("Item1", carousel.transform);
		carousel.objTwo = Item("Item2", carousel.transform);
		carousel.objThree = Item("Item3", carousel.transform);
		carousel.objFour = Item("Item4", carousel.transform);

		room = Make("Room", canvas, typeof(MakeThirdScene)).GetComponent<MakeThirdScene>();
		room.imageOne = Picture("Cube1", room.transform, false);
		room.imageTwo = Picture("Cube2", room.transform, false);
		room.imageThree = Picture("Cube3", room.transform, false);

		var feed = Make("CameraFeed", canvas, typeof(RawImage), typeof(VRCameraScript));
		feed.GetComponent<VRCameraScript>().imgCam = feed.GetComponent<RawImage>();
	}

	/// <summary>Does what the tapped button does, runs one frame and tells what the screen shows.</summary>
	public static string Tap(string line) {
		// Splits on single spaces. An empty line gives one empty word and falls to the default
		// case, and a double space gives an empty word, so "wait  1" does not match.
		var word = line.Trim().Split(' ');
		switch(word[0]) {
			case "start": Camera.main.transform.DOLocalMoveX(20f, 0.2f); break;
			case "shoot": shoot.Shoot(); break;
			case "reload": shoot.Reload(); break;
			// A weapon tap shows only its own picture: "bazooka1" sets rifle false, bazooka1 true
			// and bazooka2 false.
			case "rifle":
			case "bazooka1":
			case "bazooka2":
				shoot.imageRife.SetActive(word[0] == "rifle");
				shoot.imageBazooka1.SetActive(word[0] == "bazooka1");
				shoot.imageBazooka2.SetActive(word[0] == "bazooka2");
				break;
			case "pause": pause.PauseMyGame(); break;
			case "again": pause.CleanerMethod(); break;
			case "menu": pause.BackLoadLevelAgain(); break;
			case "left": carousel.ClickMeToSlideLeft(); break;
			case "right": carousel.ClickMeToSlideRight(); break;
			case "cube1": room.PressCubeOne(); break;
			case "cube2": room.PressCubeTwo(); break;
			case "cube3": room.PressCubeThree(); break;
			case "leave": room.LeaveTheRoom(); break;
			case "moregames": menu.GetComponent<MoreGamesLink>().MoreGames(); break;
			// Needs exactly one number after "wait", read with a dot as the decimal point. "wait
			// 1" runs 50 frames of 0.02 s, and a bad number falls to the default case.
			case "wait" when word.Length == 2 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				Engine.Run(seconds);
				break;
			default: Console.WriteLine("unknown tap: " + line); break;
		}
		// Every tap, known or not, then runs one frame, so tweens, coroutines and Start calls that
		// the tap began move before Status reads the scene.
		Engine.Run(0f);
		return Status();
	}

	static string Status() {
		// Find returns only an active clone, and with none the zombie shows as "none".
		var zombie = GameObject.Find("ZombieImage(Clone)");
		string Shown(params GameObject[] all) => string.Join(",", all.Where(g => g.activeSelf).Select(g => g.name));
		// The centred item is the one whose local position is exactly (0, 56, 0); if no item is
		// there, the status shows "-".
		var center = new[] { carousel.objOne, carousel.objTwo, carousel.objThree, carousel.objFour }.FirstOrDefault(o => o.transform.localPosition == new Vector3(0f, 56f, 0f));
		// Line breaks in the pause text become " / ", so the status stays on one line.
		return $"camera x {Camera.main.transform.position.x:0.##} | music {(music.isPlaying ? "on" : "off")} | ammo {shoot.ammoText.text} | score {shoot.scoreText.text}"
			+ $" | weapon {Shown(shoot.imageRife, shoot.imageBazooka1, shoot.imageBazooka2)} | zombie {(zombie ? zombie.transform.localScale.x.ToString("0.00") : "none")}"
			+ $" | panel {(pause.pausePanel.activeSelf ? "'" + pause.myPauseText.text.Replace("\n", " / ") + "'" : "hidden")} | center {(center ? center.name : "-")}"
			+ $" | room {Shown(room.imageOne, room.imageTwo, room.imageThree)} | buttons y {menu.startButton.localPosition.y},{menu.moreGamesButton.localPosition.y},{menu.quitButton.localPosition.y}";
	}

	static void Main() {
		// Invariant culture makes the numbers in the status print with a dot, whatever the
		// machine's settings.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Build();
		// Run(0) still runs one frame, which calls Awake and Start before the first status.
		Engine.Run(0f);
		Console.WriteLine(Status());
		for(string line; (line = Console.ReadLine()) != null;) {
			Console.WriteLine(Tap(line));
		}
	}
}
