// Stand-in for the Unity engine, which cannot run here: scene objects, components, messages,
// coroutines and the host's frame loop, with only what the scripts in src/ call. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		/// <summary>
		/// Takes effect at once and only for a GameObject and its children. Unity waits until the
		/// end of the frame, and it also removes a component that is passed to it.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject gameObject)
				gameObject.Remove ();
		}
		/// <summary>
		/// The copy gets only the source's name, tag and the given position, with no components and
		/// no rotation. Unity's copy carries every component and has a name ending in (Clone).
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.transform.position = position;
			return copy;
		}
		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}
		public GameObject gameObject { get { return this; } }
		public bool active { get { return activeSelf; } set { SetActive (value); } }
		internal bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () where T : Component {
			return transform.GetComponent<T> ();
		}
		public void SetActive (bool value) {
			activeSelf = value;
			Engine.StopInactive ();
		}
		public void SetActiveRecursively (bool state) {
			foreach (GameObject item in Tree ())
				item.activeSelf = state;
			Engine.StopInactive ();
		}
		public bool CompareTag (string tag) {
			return this.tag == tag;
		}
		public static GameObject Find (string name) {
			return scene.FirstOrDefault (item => item.activeInHierarchy && item.name == name);
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return scene.Where (item => item.activeInHierarchy && item.tag == tag).ToArray ();
		}

		public void SendMessage (string methodName) {
			SendMessage (methodName, null, SendMessageOptions.RequireReceiver);
		}
		public void SendMessage (string methodName, object value) {
			SendMessage (methodName, value, SendMessageOptions.RequireReceiver);
		}
		public void SendMessage (string methodName, SendMessageOptions options) {
			SendMessage (methodName, null, options);
		}
		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			Deliver (methodName, value, options, new[] { this });
		}
		public void BroadcastMessage (string methodName, object value) {
			Deliver (methodName, value, SendMessageOptions.RequireReceiver, Tree ());
		}
		static void Deliver (string methodName, object value, SendMessageOptions options, IEnumerable<GameObject> targets) {
			bool received = false;
			foreach (GameObject target in targets.ToArray ())
				foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour> ().ToArray ())
					if (target.activeInHierarchy)
						received |= behaviour.Call (methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		// This object and every object under it.
		IEnumerable<GameObject> Tree () {
			yield return this;
			foreach (Transform child in transform.children.ToArray ())
				foreach (GameObject item in child.gameObject.Tree ())
					yield return item;
		}
		internal void Remove () {
			foreach (GameObject item in Tree ()) {
				item.destroyed = true;
				scene.Remove (item);
			}
			Engine.StopInactive ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof(T));
		}
		public Component GetComponent (Type type) {
			return gameObject.components.FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class Transform : Component {
		/// <summary>
		/// A plain field: a child keeps its own position when its parent moves, unlike Unity, where
		/// a child moves with its parent.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}
		// The engine turns by z, then x, then y: this is (0, 1, 0) turned that way.
		public Vector3 up {
			get {
				double rad = Math.PI / 180, x = eulerAngles.x * rad, y = eulerAngles.y * rad, z = eulerAngles.z * rad;
				return new Vector3 ((float)(-Math.Sin (z) * Math.Cos (y) + Math.Cos (z) * Math.Sin (x) * Math.Sin (y)),
					(float)(Math.Cos (z) * Math.Cos (x)),
					(float)(Math.Sin (z) * Math.Sin (y) + Math.Cos (z) * Math.Sin (x) * Math.Cos (y)));
			}
		}
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			eulerAngles += new Vector3 (xAngle, yAngle, zAngle);
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (this, routine);
		}
		// Runs the named method, given the value when it takes one parameter; a method that returns
		// IEnumerator runs as a coroutine. False when this behaviour has no such method.
		internal bool Call (string methodName, object value) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters ().Length > 1)
				return false;
			object result = method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			if (result is IEnumerator routine)
				StartCoroutine (routine);
			return true;
		}
	}

	/// <summary>
	/// The host's part: Frame runs one frame of the given length, as the engine's loop does.
	/// </summary>
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float due;
		}
		static List<Routine> routines = new List<Routine> ();

		public static void Frame (float seconds) {
			Time.deltaTime = seconds;
			Time.time += seconds;
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (!behaviour.awoken) {
					behaviour.awoken = true;
					behaviour.Call ("Awake", null);
				}
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (behaviour.awoken && !behaviour.started) {
					behaviour.started = true;
					behaviour.Call ("Start", null);
				}
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (behaviour.started)
					behaviour.Call ("Update", null);
			// A small margin keeps frames that add up to a wait from missing it by a rounding.
			foreach (Routine routine in routines.Where (item => item.due <= Time.time + 0.0001f).ToArray ())
				if (routines.Remove (routine))
					Resume (routine.owner, routine.body);
			Input.EndFrame ();
		}
		static IEnumerable<MonoBehaviour> Behaviours () {
			foreach (GameObject item in GameObject.scene.ToArray ())
				foreach (MonoBehaviour behaviour in item.components.OfType<MonoBehaviour> ().ToArray ())
					if (item.activeInHierarchy)
						yield return behaviour;
		}
		internal static void Resume (MonoBehaviour owner, IEnumerator body) {
			if (!body.MoveNext () || !owner.gameObject.activeInHierarchy)
				return;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			routines.Add (new Routine { owner = owner, body = body, due = Time.time + (wait == null ? 0 : wait.seconds) });
		}
		internal static void StopInactive () {
			routines.RemoveAll (routine => !routine.owner.gameObject.activeInHierarchy);
		}
	}
}
