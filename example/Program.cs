// The host: plays the engine's part for the game scripts. It builds each scene in code with the
// inspector values that the scripts read (scene 0 the main menu, scenes 1 to 4 the levels), then
// turns each line of standard input into frames, taps and keys, and prints what the GUI drew.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Reads commands until input ends or Application.Quit sets Engine.quit; quit is checked first,
	/// so no line is read after the game quits.
	/// </summary>
	public static void Main () {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>
	/// Fixes the screen at 1920 by 1080, the space that tap coordinates are given in, then boots
	/// scene 0 and runs one frame so that Awake, Start, Update and OnGUI have run and the menu's
	/// drawing can be printed.
	/// </summary>
	public static void Start () {
		Screen.width = 1920;
		Screen.height = 1080;
		Engine.Boot(BuildScene);
		Engine.Frame();
		PrintDrawn();
	}

	public static void Command (string line) {
		// A line splits into at most three words, so a third word keeps any further spaces; a
		// blank line is skipped with no echo and no frame.
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		Console.WriteLine("> " + line.Trim());
		string argument = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
		case "click":
			Engine.Tap(Number(argument), Number(words[2]));
			break;
		case "key":
			// The name must match a KeyCode member exactly, as Enum.Parse is case-sensitive here;
			// key is down for one frame only, while hold stays held until release.
			Engine.Press(Enum.Parse<KeyCode>(argument));
			break;
		case "hold":
			Engine.Hold(Enum.Parse<KeyCode>(argument));
			break;
		case "release":
			Engine.Release(Enum.Parse<KeyCode>(argument));
			break;
		case "wait":
			Engine.Wait(Number(argument));
			break;
		case "touch":
			// A fresh object named and tagged by the word, with a Collider, is handed as
			// OnTriggerEnter to every component of the active Player; on the menu there is no
			// Player and nothing is sent. The frame then carries out any Destroy the handlers
			// queued.
			GameObject thing = new GameObject(argument) { tag = argument };
			thing.AddComponent<Collider>();
			GameObject.Find("Player")?.SendMessage("OnTriggerEnter", thing.collider);
			Engine.Frame();
			break;
		case "set":
			FieldInfo field = Field(argument);
			// Invariant culture makes 0.5 parse the same on any locale; an unknown Class.field
			// gives a null field and throws. A frame follows so the scripts react.
			field.SetValue(null, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
			Engine.Frame();
			break;
		case "get":
			Console.WriteLine(argument + " = " + Field(argument).GetValue(null));
			// get and show run no frame and print no drawing, so they leave the game as it was.
			return;
		case "show":
			foreach (GameObject gameObject in Engine.objects)
				Console.WriteLine("  " + gameObject.name + (gameObject.activeSelf ? " active" : " inactive")
					+ (gameObject.collider != null ? " isTrigger=" + gameObject.collider.isTrigger : "")
					+ (gameObject.rigidbody != null ? " velocity=" + gameObject.rigidbody.velocity : ""));
			return;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			return;
		}
		PrintDrawn();
	}

	static float Number (string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// Class.field: a public static field of the scripts or of the ad stand-ins.
	static FieldInfo Field (string name) {
		int dot = name.LastIndexOf('.');
		Type type = typeof(GameControllerScript).Assembly.GetType(name.Substring(0, dot)) ?? typeof(Unityads).Assembly.GetType(name.Substring(0, dot));
		return type.GetField(name.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
	}

	static void PrintDrawn () {
		foreach (string drawn in Engine.drawn)
			Console.WriteLine("  | " + drawn);
	}

	static GUISkin Skin () {
		GUISkin skin = new GUISkin { customStyles = new GUIStyle[10] };
		for (int i = 0; i < 10; i++)
			skin.customStyles[i] = new GUIStyle();
		return skin;
	}

	static void BuildScene (int level) {
		if (level == 0) {
			MainMenuUI menu = new GameObject("MainMenu").AddComponent<MainMenuUI>();
			menu.mySkin = Skin();
			menu.leve1s = new Texture[5];
			for (int i = 0; i < 5; i++)
				menu.leve1s[i] = (Texture)Resources.Load("mission" + (i + 1), typeof(Texture));
			menu.musicOff = new GameObject("musicOff");
			menu.musicOff.SetActive(false);
			return;
		}
		new GameObject("GameController").AddComponent<GameControllerScript>().guiSkin = Skin();

		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<PlayerPickUp>();
		player.AddComponent<EnemyBulletCollision>();
		HealthBarScript healthBar = player.AddComponent<HealthBarScript>();
		healthBar.clockBG = new Texture2D(256, 32) { name = "clockBG" };
		healthBar.clockFG = new Texture2D(256, 32) { name = "clockFG" };

		GameObject gun = new GameObject("Gun");
		gun.transform.parent = player.transform;
		gun.transform.position = new Vector3(0, 2, 1);
		GunScript gunScript = gun.AddComponent<GunScript>();
		GameObject bullet = new GameObject("bullet");
		// The bullet prototype is this Rigidbody; the machine-gun test looks for its clones as
		// bullet(Clone).
		gunScript.bullet = bullet.AddComponent<Rigidbody>();
		gunScript.gunPosition = new GameObject("gunPosition").transform;
		gunScript.gunPosition.position = new Vector3(0, 2, 3);
		gunScript.machineGunParticle = new GameObject("machineGunParticle").transform;
		gunScript.DroneCameraObj = new GameObject("DroneCamera");
		gunScript.DroneCameraObj.SetActive(false);
		gunScript.defaultCam = new GameObject("DefaultCamera");
		gunScript.guiSkin = Skin();
		new GameObject("GunPaticlePosition").transform.position = new Vector3(0, 2, 3.5f);

		GameObject shell = new GameObject("cannonShell");
		shell.AddComponent<Rigidbody>();
		// Speed 50: the cannon test expects velocity.z to grow by 250 over 0.1 s, five frames of
		// 50 each.
		shell.AddComponent<CannonBullet>().bulletspeed = 50;
	}
}
