// Stand-in for the Unity engine's values and static services (time, input, prefs, screen and
// the rest), with only what the scripts in src/ call, plus the host's level load and held keys.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (Dot (this, this)); } }

		public static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
		public override string ToString () {
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum WrapMode { Default, Once, Loop }
	public enum KeyCode { Space, RightArrow }
	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }

	public class RequireComponent : Attribute {
		public RequireComponent (Type requiredComponent) {
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode> (), heldBefore = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}
		public static bool GetKeyDown (KeyCode key) {
			return held.Contains (key) && !heldBefore.Contains (key);
		}
		/// <summary>
		/// The host's part: these keys are held from the coming frame on, until the next Hold.
		/// </summary>
		public static void Hold (params KeyCode[] keys) {
			held = new HashSet<KeyCode> (keys);
		}
		internal static void EndFrame () {
			heldBefore = new HashSet<KeyCode> (held);
		}
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static string loadedLevelName = "";

		/// <summary>
		/// Ends every object of the level and starts an empty one of that name, keys released.
		/// </summary>
		public static void LoadLevel (string name) {
			foreach (GameObject item in GameObject.scene.ToArray ())
				Object.Destroy (item);
			loadedLevelName = name;
			Input.Hold ();
			Input.EndFrame ();
		}
	}

	public static class Screen {
		public static int width = 1024;
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
	}

	public static class RenderSettings {
		public static float ambientIntensity = 1;
	}

	/// <summary>
	/// Kept for the process, across levels.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return ints.TryGetValue (key, out int value) ? value : 0;
		}
		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
		public static void LogError (object message) {
			Console.WriteLine ("Error: " + message);
		}
	}

	// Draws nothing: prints the icon and where it stands.
	public static class Gizmos {
		public static void DrawIcon (Vector3 center, string name) {
			Debug.Log ("Gizmos.DrawIcon " + name + " at " + center);
		}
	}
}
