// Stands in for the Unity engine, which can't be had here: the player's application, input, saved
// prefs, sound and text, kept as plain state that the host reads and sets.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class Application {
		public static int targetFrameRate;
		public static int loadedLevel;

		/// <summary>
		/// The address OpenURL was last asked to open, and whether the player quit.
		/// </summary>
		public static string openedURL;
		public static bool quit;

		public static void LoadLevel(int index){
			loadedLevel = index;
		}

		public static void OpenURL(string url){
			openedURL = url;
		}

		/// <summary>
		/// The engine saves PlayerPrefs when the player quits.
		/// </summary>
		public static void Quit(){
			PlayerPrefs.Save ();
			quit = true;
		}
	}

	public enum KeyCode {
		None,
		Escape
	}

	/// <summary>
	/// The input of one frame, set by the host: mouse position, left button pressed or released
	/// in this frame, key pressed in this frame.
	/// </summary>
	public class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key){
			return keyDown == key;
		}

		public static bool GetMouseButtonDown(int button){
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button){
			return button == 0 && mouseUp;
		}
	}

	/// <summary>
	/// Ints by key. With path set they are read from that key=value file at first use and
	/// written back by Save; without it they stay in memory.
	/// </summary>
	public class PlayerPrefs {
		public static string path;

		private static Dictionary<string, int> prefs;

		private static Dictionary<string, int> data(){
			if (prefs == null) {
				prefs = new Dictionary<string, int> ();
				if (path != null && File.Exists (path)) {
					foreach (string line in File.ReadAllLines (path)) {
						int eq = line.LastIndexOf ('=');
						prefs [line.Substring (0, eq)] = int.Parse (line.Substring (eq + 1));
					}
				}
			}
			return prefs;
		}

		public static bool HasKey(string key){
			return data ().ContainsKey (key);
		}

		public static int GetInt(string key){
			data ().TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt(string key, int value){
			data () [key] = value;
		}

		public static void DeleteAll(){
			data ().Clear ();
		}

		public static void Save(){
			if (path != null) {
				List<string> lines = new List<string> ();
				foreach (KeyValuePair<string, int> pref in data ()) {
					lines.Add (pref.Key + "=" + pref.Value);
				}
				File.WriteAllLines (path, lines);
			}
		}
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play(){
			isPlaying = true;
		}

		public void Stop(){
			isPlaying = false;
		}
	}

	public class TextMesh : Component {
		public string text;
	}
}
