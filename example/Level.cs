// The host's part of the game: the level scene as its scene file would build it, with blank
// placeholder art, and the commands that drive the frames.
using System;
using System.Linq;
using UnityEngine;

public static class Level {

	public static void start (int level_no)
	{
		Application.platform = RuntimePlatform.Android;
		Screen.width = 1280;
		Screen.height = 800;
		Host.scenes.Clear ();
		Host.scenes.Add (("main_menu", () => Console.WriteLine ("main menu loaded")));
		Host.scenes.Add (("level", () => { Load (); Console.WriteLine ("level " + GameManager.level_no + " loaded"); }));
		GameManager.level_no = level_no;
		Application.LoadLevel (1);
		Host.load ();
	}

	public static void Load ()
	{
		var camera = new GameObject ("FPSCamera") { tag = "MainCamera" };
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		var look = camera.AddComponent<MouseLook> ();
		look.fire_btn = button ("fire_btn", 1100);
		look.weapon_change_btn = button ("weapon_change", 900);
		new GameObject ("gui_buttons") { tag = "gui_buttons" };

		var tank = new GameObject ("tank") { tag = "Player" };
		var weapons = tank.AddComponent<WeaponController> ();
		weapons.weapon_models = new[] { new GameObject ("rocket_launcher_model"), new GameObject ("machine_gun_model") };
		weapons.WeaponLists = new[] { new GameObject ("rocket_launcher"), new GameObject ("machine_gun") };
		foreach (var launcher in weapons.WeaponLists) {
			launcher.AddComponent<WeaponLauncher> ();
		}
		weapons.change_btn_texs = new Texture2D[2];
		tank.AddComponent<TankHUD> ();
		var gun = new GameObject ("gun").AddComponent<TweenRotation> ();
		gun.enabled = false;

		var ingame = new GameObject ("ingamegui") { tag = "ingamegui" };
		var gui = ingame.AddComponent<InGameGUI> ();
		var shop = ingame.AddComponent<store> ();
		gui.ref_ingameMusic = ingame.AddComponent<AudioSource> ();
		gui.ref_mouseLook = look;
		gui.ref_gunAnim = gun;
		gui.rocket_launcher_obj = weapons.WeaponLists[0];
		gui.skin = new GUISkin { customStyles = new GUIStyle[18] };
		gui.ref_sounds = new AudioClip[3];
		gui.failure_store_help = new GUIStyle[4];
		gui.rewards_bg = new Texture2D[4];
		gui.win_label_R = new Rect[4];
		gui.final_buttonsR = new Rect[3];
		gui.fakeTank = new GameObject ("fake_tank");
		gui.fakeTank.SetActive (false);
		gui.ana_script = new GameObject ("analytics").AddComponent<GoogleAnalyticsV3> ();
		new GameObject ("air_strike_controller") { tag = "air_strike_controller" }.AddComponent<store_item_controller> ();
		new GameObject ("ads") { tag = "ads_obj" }.AddComponent<ads_manager> ();

		// Off to the sides that the look swings to: left up to level 20, right in 21 to 30.
		enemy ("Enemy", -100);
		enemy ("enemy_soldier", 100);

		placeholders (gui);
		placeholders (shop);
		placeholders (weapons);
	}

	// A touch button 150 pixels square, 100 pixels up from the bottom of the screen.
	static GUITexture button (string name, float x)
	{
		var b = new GameObject (name).AddComponent<GUITexture> ();
		b.pixelInset = new Rect (x, 100, 150, 150);
		return b;
	}

	static void enemy (string tag, float x)
	{
		var e = new GameObject (tag) { tag = tag };
		e.transform.position = new Vector3 (x, 0, 0);
		e.AddComponent<Collider> ().radius = 20;
	}

	// Every empty texture, style and clip of the script, and every empty entry of such an array,
	// gets a blank placeholder named after its field (and index).
	static void placeholders (MonoBehaviour script)
	{
		foreach (var field in script.GetType ().GetFields ()) {
			var type = field.FieldType.IsArray ? field.FieldType.GetElementType () : field.FieldType;
			if (type != typeof (Texture2D) && type != typeof (GUIStyle) && type != typeof (AudioClip)) {
				continue;
			}
			var items = field.FieldType.IsArray ? (Array)field.GetValue (script) : new[] { field.GetValue (script) };
			for (int i = 0; i < items.Length; i++) {
				if (items.GetValue (i) == null) {
					var item = Activator.CreateInstance (type);
					type.GetField ("name").SetValue (item, field.Name + (field.FieldType.IsArray ? i.ToString () : ""));
					items.SetValue (item, i);
				}
			}
			if (!field.FieldType.IsArray) {
				field.SetValue (script, items.GetValue (0));
			}
		}
	}

	// Runs one command and prints what the last frame drew:
	// frame [N], wait SECONDS, tap NAME, touch X Y began|moved [DX DY], key F|G, scroll 1|-1,
	// send TAG METHOD [ARG], kills SOLDIERS HUMVEES HELIS, pref KEY [VALUE], look.
	public static void run (string line)
	{
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) {
			return;
		}
		int frames = 1;
		switch (w[0]) {
		case "frame":
			frames = w.Length > 1 ? int.Parse (w[1]) : 1;
			break;
		case "wait":
			frames = (int)Math.Round (float.Parse (w[1]) / Host.step);
			break;
		case "tap":
			Host.tapped = w[1];
			break;
		case "touch":
			Host.touches.Add (new Touch {
				position = new Vector2 (float.Parse (w[1]), float.Parse (w[2])),
				phase = Enum.Parse<TouchPhase> (w[3], true),
				deltaPosition = w.Length > 5 ? new Vector2 (float.Parse (w[4]), float.Parse (w[5])) : new Vector2 ()
			});
			break;
		case "key":
			Host.keys.Add (Enum.Parse<KeyCode> (w[1], true));
			break;
		case "scroll":
			Host.scroll = float.Parse (w[1]);
			break;
		case "send":
			object arg = null;
			if (w.Length > 3) {
				arg = bool.TryParse (w[3], out bool b) ? b : (object)int.Parse (w[3]);
			}
			// Sent during the frame, after Start and Update, as another script would send it.
			Host.after (0, () => GameObject.FindGameObjectWithTag (w[1]).SendMessage (w[2], arg));
			break;
		case "kills":
			GameManager.soldier_killed = int.Parse (w[1]);
			GameManager.humvee_destroyed = int.Parse (w[2]);
			GameManager.heli_destroyed = int.Parse (w[3]);
			frames = 0;
			break;
		case "pref":
			if (w.Length > 2) {
				PlayerPrefs.SetInt (w[1], int.Parse (w[2]));
			} else {
				Console.WriteLine (w[1] + " " + PlayerPrefs.GetInt (w[1]));
			}
			frames = 0;
			break;
		case "look":
			var tank = GameObject.FindGameObjectWithTag ("Player");
			Console.WriteLine ("camera " + angles (Camera.main.transform.rotation) + "; tank HUD " + angles (tank.transform.localRotation)
				+ "; weapon " + tank.GetComponent<WeaponController> ().weapon_models.First (m => m.activeSelf).name
				+ ", button " + GameObject.Find ("weapon_change").GetComponent<GUITexture> ().texture?.name);
			frames = 0;
			break;
		default:
			Console.WriteLine ("unknown command: " + w[0]);
			frames = 0;
			break;
		}
		for (int i = 0; i < frames; i++) {
			Host.frame ();
		}
		Console.WriteLine ("screen: " + string.Join (", ", Host.drawn));
	}

	static string angles (Quaternion rotation)
	{
		var forward = rotation * new Vector3 (0, 0, 1);
		return string.Format ("yaw {0:0.00;-0.00;0.00} pitch {1:0.00;-0.00;0.00}", (Math.Atan2 (forward.x, forward.z) * 180 / Math.PI + 360) % 360, -Math.Asin (forward.y) * 180 / Math.PI);
	}
}
