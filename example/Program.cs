// The console host: plays the engine's part. It builds the five scenes that the scripts load by index, runs frames,
// and passes on the clicks, keys and contacts typed on standard input, one command a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The console host's whole command loop and all five scene builders live here; scripts reach its
/// scene builders only through SceneManager.scenes, by index.
/// </summary>
public static class Host
{
	/// <summary>
	/// Seconds of game time that each simulated frame advances, so one second of `wait` is 50
	/// frames.
	/// </summary>
	public const float FrameTime = 0.02f;

	/// <summary>
	/// Reads commands until standard input ends or a script calls Application.Quit, which sets
	/// Engine.quit; either way the prefs are written once afterwards.
	/// </summary>
	public static void Main ()
	{
		Boot ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Command (line);
		// The engine saves PlayerPrefs when the game ends.
		PlayerPrefs.Save ();
	}

	public static void Boot ()
	{
		// The array index is the scene number the scripts pass to Application.LoadLevel: 0 start
		// screen, 1 main menu, 2 level selection, 3 car selection, 4 driving; reordering it sends
		// every scene change to the wrong builder.
		SceneManager.scenes = new Action [] { StartScreen, MainMenu, LevelSelection, CarSelection, Drive };
		// Builds scene 0 at once, without running a frame, so its Awake and Start calls have run
		// before the first command is read.
		Engine.Load (0);
	}

	/// <summary>
	/// Runs one command and then advances frames: one frame for most commands, as many as `wait`
	/// asks, and none after `show`, an unknown word or a bad argument.
	/// </summary>
	public static void Command (string line)
	{
		// Repeated spaces are dropped, so a[0] is the command word; a blank line does nothing and
		// runs no frame.
		var a = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return;
		int frames = 1;
		try {
			switch (a [0]) {
			case "click":
				// click OBJECT METHOD [N] calls METHOD by name, public or not, on every script of
				// the first active object so named, passing the optional whole number as its
				// argument; with no receiver an error is logged and the frame still runs.
				Find (a [1]).SendMessage (a [2], a.Length > 3 ? int.Parse (a [3]) : null);
				break;
			case "trigger":
				// trigger RECEIVER OTHER passes OTHER's collider, which is null if OTHER has none;
				// a receiver without OnTriggerEnter is skipped silently.
				Find (a [1]).SendMessage ("OnTriggerEnter", Find (a [2]).GetComponent<Collider> (), SendMessageOptions.DontRequireReceiver);
				break;
			case "hit":
				// No physics runs, so a collision happens only when typed; the Collision carries
				// just the other object.
				Find (a [1]).SendMessage ("OnCollisionEnter", new Collision { gameObject = Find (a [2]) }, SendMessageOptions.DontRequireReceiver);
				break;
			case "key":
				// The key stays held only for this command's single frame and is released at the
				// end of Command.
				Input.held = Enum.Parse<KeyCode> (a [1]);
				break;
			case "speed":
				// Takes the first active car controller; with none in the scene the null result
				// throws, and the catch below reports it.
				UnityEngine.Object.FindObjectOfType<RCCCarControllerV2> ().speed = float.Parse (a [1]);
				break;
			case "move":
				// Sets the world position; the Transform setter converts it into the parent's
				// local space.
				Find (a [1]).transform.position = new Vector3 (float.Parse (a [2]), float.Parse (a [3]), float.Parse (a [4]));
				break;
			case "wait":
				// Rounded to whole frames: wait 0.1 is 0.1 / 0.02 = 5 frames and wait 3.1 is 155,
				// while a wait under 0.01 s rounds to 0 and runs no frame.
				frames = (int) Math.Round (float.Parse (a [1]) / FrameTime);
				break;
			case "show":
				Show ();
				// Returns before the frame loop, so looking at the scene never advances time.
				return;
			default:
				Console.WriteLine ("unknown command " + a [0] + "; commands: click, trigger, hit, key, speed, move, wait, show");
				return;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException) {
			// An index past the last word means an argument was left out, so the whole line is
			// echoed; other errors print their own message.
			Console.WriteLine (e is IndexOutOfRangeException ? "missing argument: " + line : e.Message);
			return;
		}
		// Stops early if a frame quits the game.
		for (; frames > 0 && !Engine.quit; frames--)
			Engine.Frame (FrameTime);
		// Released after the frames so that a key counts only for the command that pressed it.
		Input.held = null;
	}

	/// <summary>
	/// Only active, undestroyed objects are found, the first created wins when names repeat, and a
	/// miss becomes an ArgumentException that Command reports.
	/// </summary>
	static GameObject Find (string name) => GameObject.Find (name) ?? throw new ArgumentException ("no active object named " + name);

	// Prints the scene as a screen would: the active objects with their texts, slider values and images.
	static void Show ()
	{
		// The scripts pause by setting Time.timeScale to 0, so the header marks that state as
		// frozen.
		Console.WriteLine ("-- scene " + Application.loadedLevel + (Time.timeScale == 0 ? ", frozen" : ""));
		// Starts from every root so that children print indented under their parents.
		foreach (var root in Engine.objects.Where (g => g.transform.parent == null))
			Show (root.transform, "");
		// The file shows what was last saved, not changes still held only in memory.
		if (File.Exists (PlayerPrefs.file))
			Console.WriteLine ("saved: " + string.Join (" ", File.ReadAllLines (PlayerPrefs.file)));
	}

	static void Show (Transform t, string indent)
	{
		var g = t.gameObject;
		// An inactive object hides its whole subtree, as it would on screen.
		if (!g.activeSelf)
			return;
		string s = indent + g.name;
		if (g.GetComponent<Text> () is Text text)
			s += " \"" + text.text + "\"";
		if (g.GetComponent<Slider> () is Slider slider)
			s += " [" + slider.value + "]";
		if (g.GetComponent<Image> () is Image image)
			s += " <" + (image.enabled ? image.sprite?.name ?? "image" : "hidden") + (image.fillAmount < 1 ? " " + image.fillAmount : "") + ">";
		// Only the x scale is checked; the parking bar's Inner starts at 0 and prints (scale 0).
		if (t.localScale.x != 1)
			s += " (scale " + t.localScale.x + ")";
		// Matches only a Button whose enabled flag is false; an object without a Button adds
		// nothing.
		if (g.GetComponent<Button> () is { enabled: false })
			s += " (disabled)";
		Console.WriteLine (s);
		foreach (var child in t.children)
			Show (child, indent + "  ");
	}

	/// <summary>
	/// While a scene is being built Engine.Awaken does nothing, so the builders can fill script
	/// fields after AddComponent and Awake still sees them filled.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject (name) { tag = tag };
		// The parent is set before SetActive so that activeInHierarchy is judged under the parent.
		g.transform.parent = parent?.transform;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// The component takes the object's name, because AddComponent copies it.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new () => Make (name, parent, active).AddComponent<T> ();

	static Text Label (string name, GameObject parent, string text = "")
	{
		var label = Add<Text> (name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Places a cube collider with edge `size` at (x, 0, z) in the parent's space, tagged so that
	/// scripts can tell contacts apart.
	/// </summary>
	static GameObject Box (string name, GameObject parent = null, string tag = "Untagged", float x = 0, float z = 0, float size = 1)
	{
		var g = Make (name, parent, true, tag);
		g.transform.localPosition = new Vector3 (x, 0, z);
		g.AddComponent<BoxCollider> ().size = new Vector3 (size, size, size);
		return g;
	}

	static void Buttons (GameObject parent, params string [] names)
	{
		foreach (var name in names)
			Add<Button> (name, parent);
	}

	static void StartScreen ()
	{
		Add<AudioSource> ("sound");
		Make ("LockInApps").AddComponent<LockInApps> ();
		var menu = Make ("Menu1");
		menu.AddComponent<Menu1> ();
		Buttons (menu, "OnNextMenu");
	}

	static void MainMenu ()
	{
		var menu = Make ("MainMenuUI");
		menu.AddComponent<AudioSource> ();
		var ui = menu.AddComponent<MainMenuUI> ();
		// Each dialog is stored in a MainMenuUI field before that script wakes; the Button objects
		// under it have no script and appear only in `show`.
		Buttons (ui.mainMenu = Make ("MainMenu", menu), "Play", "Help", "Exit", "RateUs", "MoreFun", "RemoveAds", "Restore");
		Buttons (ui.exitDial = Make ("ExitDialog", menu), "YesExit", "NoExit");
		Buttons (ui.rateUsDial = Make ("RateUsDialog", menu), "RateUsNow", "RateUsLater", "SendEmail");
		Buttons (ui.HelpScreen = Make ("HelpScreen", menu), "CloseHelp");
	}

	static void LevelSelection ()
	{
		Add<AudioSource> ("click");
		Add<AudioSource> ("Sound");
		Add<Animator> ("logo").enabled = false;
		var grid = Make ("LevelSelect").AddComponent<LevelSelect> ();
		grid.lockSprite = new Sprite { name = "lock" };
		var board = Make ("LevelSelection").AddComponent<LevelSelection> ();
		board.lvlbtns = new List<Button> ();
		board.lockArray = new GameObject [6];
		board.storyBoardSprite = new Sprite [6];
		// Index i of both button lists, lockArray and storyBoardSprite all belong to level i+1;
		// each Lock image starts disabled, so `show` prints it as <hidden>.
		for (int i = 0; i < 6; i++) {
			var button = Add<Button> ("Level" + (i + 1), grid.gameObject);
			var padlock = Add<Image> ("Lock", button.gameObject);
			padlock.enabled = false;
			grid.selectionButtons.Add (button);
			board.lvlbtns.Add (button);
			board.lockArray [i] = padlock.gameObject;
			board.storyBoardSprite [i] = new Sprite { name = "storyboard " + (i + 1) };
		}
		board.emptyBoard = new Sprite { name = "empty board" };
		var storyBoard = Add<Image> ("StoryBoard", board.gameObject);
		storyBoard.sprite = board.emptyBoard;
		board.gameObjectStoryBoard = storyBoard.gameObject;
		board.Playbtn = Make ("Play", board.gameObject);
		board.pleaseWait = Make ("PleaseWait", board.gameObject, false);
	}

	static void CarSelection ()
	{
		Add<AudioSource> ("click");
		var screen = Make ("CarSelection");
		var cars = screen.AddComponent<CarSelection> ();
		cars.coinsEarnedText = Label ("Coins", screen);
		cars.priceOfCoins = Label ("Price", screen);
		cars.CARS = new List<GameObject> ();
		cars.carSpecs = new GameObject [3];
		// This order is the index order of CARS and carSpecs, and the drive scene builds cars of
		// the same names.
		string [] names = { "PickTruck", "jeepvan", "monstertruck" };
		for (int i = 0; i < 3; i++) {
			var car = Make (names [i]);
			cars.CARS.Add (car);
			// The first two cars get RotateSelectionCars and the third gets test, each with
			// rotationValue 1.
			if (i < 2)
				car.AddComponent<RotateSelectionCars> ().rotationValue = 1;
			else
				car.AddComponent<test> ().rotationValue = 1;
			// All three spec labels are named Specs, so finding one by that name reaches only the
			// first active label.
			cars.carSpecs [i] = Label ("Specs", screen, "specs of " + names [i]).gameObject;
		}
		cars.backward = Make ("Pre", screen);
		cars.forward = Make ("Next", screen);
		cars.locked = Make ("Locked", screen, false);
		cars.buy = Make ("BuyCar", screen);
		cars.playButton = Make ("Pla1y", screen);
		cars.Loading = Make ("Loading", screen, false);
		cars.fill = Add<Image> ("Fill", cars.Loading);
		// The loading bar starts empty and prints as <image 0> once Loading is activated.
		cars.fill.fillAmount = 0;
	}

	/// <summary>
	/// Builds scene 4 for all six levels at once; level roots, cars and the parking area start
	/// inactive, and the scripts switch on the ones chosen.
	/// </summary>
	static void Drive ()
	{
		foreach (var sound in new [] { "BG", "GAMEOVER", "GAMECOMPLETE", "countdown", "blast", "coins" })
			Add<AudioSource> (sound);
		Add<ParticleSystem> ("CFXM2_PickupStar");
		Add<ParticleSystem> ("Explosion");
		var ui = Make ("Canvas");

		// The indices used below are 2 Gas, 3 Brake, 5 GearBox, 8 CoinsPanel, 9 FuelPanel and 10
		// DamagePanel, and the whole array also goes to InstructionsManager, so reordering it
		// affects both.
		var controls = new [] { "SteerLeft", "SteerRight", "Gas", "Brake", "HandBrake", "GearBox", "PauseButton", "CameraButton", "CoinsPanel", "FuelPanel", "DamagePanel", "Speedometer" }.Select (n => Make (n, ui)).ToArray ();
		controls [2].AddComponent<Image> ().sprite = new Sprite { name = "gas" };
		controls [3].AddComponent<Image> ().sprite = new Sprite { name = "brake" };
		controls [3].GetComponent<Image> ().enabled = false;
		var coinText = Label ("CoinsText", controls [8]);
		var damageBar = Add<Slider> ("DamageBar", controls [10]);
		var hitBar = Add<Slider> ("HitBar", controls [10]);
		// Both bars start full at 21.
		damageBar.value = hitBar.value = 21;
		var damageBusted = Make ("DamageBusted", ui, false);
		Add<Text> ("RemainingTime", ui).gameObject.AddComponent<RemainingTime> ();

		var logic = Make ("GameLogic").AddComponent<GameLogic> ();
		logic.pausedDial = Make ("PauseDialog", ui, false);
		logic.GameOverDial = Make ("GameOverDialog", ui, false);
		logic.watchvideo = Make ("WatchVideo", logic.GameOverDial);
		logic.GameOverDialTime = Make ("TimeUpDialog", ui, false);
		logic.LevelCompleteDial = Make ("LevelCompleteDialog", ui, false);
		logic.showCoin = Label ("EarnedCoins", logic.LevelCompleteDial);
		logic.nxtBtn = Make ("NextLevel", logic.LevelCompleteDial);
		logic.nextMission = Make ("NextMission", logic.LevelCompleteDial);
		logic.buycar = Make ("BuyCarButton", logic.LevelCompleteDial, false);
		logic.loading = Make ("Loading", ui, false);

		var levels = Make ("LevelManager").AddComponent<LevelManager> ();
		// Level i has its checkpoint CheckPi at x = 100·i − 100 and z = 50, so Level1's is at x 0
		// and Level6's at x 500.
		for (int i = 1; i <= 6; i++) {
			var level = Make ("Level" + i, null, false);
			Box ("CheckP" + i, level, "Untagged", 100 * i - 100, 50).AddComponent<LEVELCOMPLETEION1> ();
			levels.Levels.Add (level);
		}
		// Spawn1 to Spawn5 lie on the z axis at 0, 20, 40, 60 and 80.
		levels.spawnPoints = Enumerable.Range (0, 5).Select (i => Box ("Spawn" + (i + 1), null, "Untagged", 0, 20 * i).transform).ToArray ();
		// Builds one inactive car whose scripts share the scene's coin label, damage bar and hit
		// bar, so all three cars write to the same display.
		GameObject Car (string name)
		{
			var car = Make (name, null, false);
			var controller = car.AddComponent<RCCCarControllerV2> ();
			car.AddComponent<Rigidbody> ();
			car.AddComponent<CoinsManager> ().coinText = coinText;
			car.AddComponent<PowerUps> ();
			var player = car.AddComponent<Player> ();
			player.damagerbar = damageBar;
			player.damageBusted = damageBusted;
			player.RCCcarcarcontroller = controller;
			car.AddComponent<Damage> ().obj = hitBar;
			// CarMainCollider and the front and rear boxes, 2 units ahead and behind, carry the
			// tags that contact handlers compare.
			Box ("CarMainCollider", car, "CarMainCollider");
			Box ("FrontBox", car, "carCollider1", 0, 2);
			Box ("RearBox", car, "carCollider2", 0, -2);
			Box ("coll", car);
			var sounds = Make ("All Audio Sources", car);
			// Only the monster truck has skid and gear sounds.
			foreach (var sound in name == "monstertruck" ? new [] { "Engine Sound AudioSource", "Skid Sound AudioSource", "Gear Shifting AudioSource" } : new [] { "Engine Sound AudioSource" })
				Add<AudioSource> (sound, sounds);
			return car;
		}
		levels.PickTruck = Car ("PickTruck");
		levels.jeepvan = Car ("jeepvan");
		levels.monstertruck = Car ("monstertruck");

		var parking = Make ("GamePlay", null, false);
		levels.parkingobj = parking;
		var bays = parking.AddComponent<Parking> ();
		// Two 3-unit bays 4 units apart on z, tagged 1 and 2.
		Box ("Bay1", parking, "parkingCollider1", 0, 98, 3);
		Box ("Bay2", parking, "parkingCollider2", 0, 102, 3);
		bays.progressbar = Make ("ProgressBar", ui, false);
		bays.inner = Make ("Inner", bays.progressbar).transform;
		bays.inner.localScale = new Vector3 (0, 1, 1);
		bays.level5completion = Make ("Level5Completion", ui, false);

		var camera = Make ("Camera").AddComponent<FollowCamera> ();
		camera.transform.position = new Vector3 (0, 5, -10);

		var instructions = Make ("InstructionsManager").AddComponent<InstructionsManager> ();
		for (int i = 1; i <= 6; i++)
			typeof (InstructionsManager).GetField ("Instruction" + i).SetValue (instructions, Make ("Instruction" + i, ui, false));
		instructions.object_On_Screen = controls;

		var fuel = Make ("Fuel").AddComponent<Fuel> ();
		fuel.fuel = Add<Slider> ("FuelBar", controls [9]);
		// The fuel bar starts at 20.
		fuel.fuel.value = 20;
		fuel.fuelBusted = Make ("FuelBusted", ui, false);

		var gearBox = Make ("GearBoxController").AddComponent<GearBoxController> ();
		gearBox.BtnAcc = Make ("BtnAcc", controls [5]);
		gearBox.BtnRev = Make ("BtnRev", controls [5], false);
		gearBox.boost = Make ("Boost", controls [5]);

		// One of each pickup and obstacle, all at the origin; contacts come only from the console,
		// so their positions do not matter.
		Box ("Coin", null, "Coin");
		Box ("Coin5", null, "Coin5");
		Box ("FuelTank", null, "FuelTank");
		Box ("Garage").AddComponent<Garage> ();
		Box ("Garage2").AddComponent<Garage> ();
		Box ("Hurdle").AddComponent<Hurdle> ();
		// A bare object with no collider or script.
		Make ("MonsterTruck");
		Box ("Water").AddComponent<GameOverOnwater> ();
		var speedZone = Box ("SpeedZone").AddComponent<speedLimit> ();
		speedZone.maxSpeed = 80;
		speedZone.alterMessage = Make ("SpeedAlert", ui);
		Box ("Rock");
	}
}
