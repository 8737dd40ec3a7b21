using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The engine's part: builds scenes 0 and 3 as the engine would from the scene, sends their
/// scripts Awake, Start and Update, and runs a frame or two for each typed command.
/// </summary>
public class Engine {

	public static int scene;
	public static List<GameObject> objects = new List<GameObject> ();

	private const string usage = "commands: tap NAME, press NAME, release NAME, back, load N (NAME: an object on the screen)\n";

	private static AudioSource buttonClick;
	private static StringBuilder asked = new StringBuilder ();

	/// <summary>
	/// PlayerPrefs last in playerprefs.txt, or in the file named by the first argument.
	/// </summary>
	public static void Main(string[] args){
		PlayerPrefs.path = args.Length > 0 ? args [0] : "playerprefs.txt";
		Console.Write (usage);
		Console.Write (run ("load 0"));
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			Console.Write (run (line));
		}
		if (!Application.quit) {
			Application.Quit ();
		}
	}

	/// <summary>
	/// Runs one command and returns the screen after it.
	/// </summary>
	public static string run(string command){
		string[] words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words [0] : "";
		string arg = words.Length > 1 ? words [1] : "";
		GameObject target = find (arg);
		if (verb == "load" && int.TryParse (arg, out int index)) {
			load (index);
		} else if (verb == "back") {
			frame (new Vector3 (), false, false, KeyCode.Escape);
		} else if (target == null || !(verb == "tap" || verb == "press" || verb == "release")) {
			return usage;
		} else {
			if (verb != "release") {
				frame (target.transform.position, true, false, KeyCode.None);
			}
			if (verb != "press") {
				frame (target.transform.position, false, true, KeyCode.None);
			}
		}
		return screen ();
	}

	public static GameObject find(string name){
		return objects.Find (obj => obj.name == name);
	}

	/// <summary>
	/// Opens scene n. Scenes 1, 2 and 4 have no scripts here; for the game the Params that it
	/// starts from are told.
	/// </summary>
	private static void load(int n){
		Application.loadedLevel = scene = n;
		objects.Clear ();
		Physics2D.colliders.Clear ();
		buttonClick = null;
		asked.AppendLine ("  scene " + n + " loaded");
		if (n == 0) {
			build<MenuController> ();
		} else if (n == 3) {
			build<PassedLevelController> ();
		} else if (n == 1) {
			asked.AppendLine ("  the game starts from type " + Params.type + ", initBallNum " + Params.initBallNum + ", ballNum " + Params.ballNum
				+ ", rotateSpeed_1 " + Params.rotateSpeed_1 + " for " + Params.rotateTime_1 + " s, rotateSpeed_2 " + Params.rotateSpeed_2 + " for " + Params.rotateTime_2 + " s");
		}
	}

	/// <summary>
	/// One GameObject for each public GameObject field, named as the field, each at its own
	/// place; texts on the ...Text fields, soundBt and chooseLevelBt; a box on each button; the
	/// reset dialog holds yes, no and its text, and starts closed.
	/// </summary>
	private static void build<T>() where T : MonoBehaviour, new() {
		GameObject root = new GameObject (typeof (T).Name);
		buttonClick = root.AddComponent<AudioSource> ();
		T script = root.AddComponent<T> ();
		objects.Add (root);
		foreach (FieldInfo field in typeof (T).GetFields ()) {
			if (field.FieldType == typeof (GameObject)) {
				GameObject obj = new GameObject (field.Name);
				obj.transform.position = new Vector3 (0f, 100f * objects.Count, 0f);
				if (field.Name.EndsWith ("Text") || field.Name == "soundBt" || field.Name == "chooseLevelBt") {
					obj.AddComponent<TextMesh> ();
				}
				if (field.Name.EndsWith ("Bt")) {
					obj.AddComponent<BoxCollider2D> ().size = new Vector2 (80f, 80f);
				}
				field.SetValue (script, obj);
				objects.Add (obj);
			}
		}
		GameObject dialog = find ("resetDialog");
		if (dialog != null) {
			find ("yesBt").transform.parent = find ("noBt").transform.parent = find ("resetDialogText").transform.parent = dialog.transform;
			dialog.SetActive (false);
		}
		root.SendMessage ("Awake");
		root.SendMessage ("Start");
	}

	/// <summary>
	/// Sets the input of one frame, sends Update, and notes what the engine was asked.
	/// </summary>
	private static void frame(Vector3 mousePosition, bool mouseDown, bool mouseUp, KeyCode keyDown){
		Input.mousePosition = mousePosition;
		Input.mouseDown = mouseDown;
		Input.mouseUp = mouseUp;
		Input.keyDown = keyDown;
		foreach (GameObject obj in objects) {
			if (obj.activeInHierarchy) {
				obj.SendMessage ("Update");
			}
		}
		// The click is a short clip: it has ended by the next frame.
		if (buttonClick != null && buttonClick.isPlaying) {
			asked.AppendLine ("  click sound played");
			buttonClick.Stop ();
		}
		if (Application.openedURL != null) {
			asked.AppendLine ("  opened " + Application.openedURL);
			Application.openedURL = null;
		}
		if (Application.quit) {
			asked.AppendLine ("  quit");
		}
		if (Application.loadedLevel != scene) {
			load (Application.loadedLevel);
		}
	}

	/// <summary>
	/// The scene's index, each shown text, each object drawn larger than at rest, and what the
	/// engine was asked since the last screen.
	/// </summary>
	private static string screen(){
		StringBuilder s = new StringBuilder ("scene " + scene + "\n");
		foreach (GameObject obj in objects) {
			TextMesh text = obj.GetComponent<TextMesh> ();
			if (text != null && obj.activeInHierarchy) {
				s.AppendLine ("  " + obj.name + ": " + text.text.Replace ("\n", " "));
			}
			if (obj.transform.localScale.x > 1f) {
				s.AppendLine ("  " + obj.name + " drawn larger");
			}
		}
		s.Append (asked);
		asked.Clear ();
		return s.ToString ();
	}
}
