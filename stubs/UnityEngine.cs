// A plain stand-in for the Unity engine API, not Unity itself: only the members that the scripts in
// src/ call, with the engine behaviour they rely on (../shared/JOBS.md, "Engine behaviour").
// Engine, at the bottom, is the host's side of it: player/ builds the scenes and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static Object FindObjectOfType(Type type) {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
		// Removes the object at once; a destroyed object compares equal to null.
		public static void Destroy(Object obj) {
			if (obj is GameObject g) {
				Engine.objects.Remove(g);
				foreach (var c in g.components) c.destroyed = true;
			}
			else if (obj is Component c) c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}
		public static void DontDestroyOnLoad(Object target) {
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return (other == null || other is Object) && this == (Object)other; }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal bool started;
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}
	public class Behaviour : Component { }
	public class MonoBehaviour : Behaviour { }

	public class Transform : Component {
		public Transform parent;
		public Vector3 eulerAngles;
		public void Rotate(Vector3 eulers) {
			eulerAngles = new Vector3((eulerAngles.x + eulers.x) % 360, (eulerAngles.y + eulers.y) % 360, (eulerAngles.z + eulers.z) % 360);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			Engine.objects.Add(this);
		}
		// Awake runs as the component is added.
		public Component AddComponent(Type componentType) {
			var c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}
		public void SetActive(bool value) { activeSelf = value; }
		// Calls the method on every component; with no receiver it logs an error, as Unity does.
		public void SendMessage(string methodName) {
			bool received = false;
			foreach (var c in components.ToList()) received |= Engine.Call(c, methodName);
			if (!received) Engine.Print("error: SendMessage " + methodName + " has no receiver!");
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion();
	}
	// Translation and scale: the only rotation the scripts pass is Quaternion.identity.
	public struct Matrix4x4 {
		Vector3 position, scale;
		public static readonly Matrix4x4 identity = TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { position = pos, scale = s }; }
		internal Rect Map(Rect r) {
			return new Rect(r.x * scale.x + position.x, r.y * scale.y + position.y, r.width * scale.x, r.height * scale.y);
		}
	}
	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
		public override string ToString() { return FormattableString.Invariant($"{x},{y} {width}x{height}"); }
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		// True in the frame of a tap inside the rect as mapped by matrix; the first such button takes the tap.
		public static bool Button(Rect position, string text, GUIStyle style) {
			var onScreen = Engine.Draw("button " + style?.name, position);
			if (Engine.tapTaken || !onScreen.Contains(Engine.tapX, Engine.tapY)) return false;
			return Engine.tapTaken = true;
		}
		public static void DrawTexture(Rect position, Texture image) { Engine.Draw("texture " + image?.name, position); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Draw("label \"" + text + "\" " + style?.name, position); }
		public static void Box(Rect position, string text) { Engine.Draw("box \"" + text + "\"", position); }
	}
	public class GUIStyle { public string name; }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class GUITexture : Behaviour { }

	public class AudioSource : Behaviour {
		public bool loop;
		public AudioClip clip;
		public float volume;
		public void Play() { Engine.Print("sound: play " + clip?.name + (loop ? " (loop)" : "")); }
		public void Stop() { Engine.Print("sound: stop " + clip?.name); }
	}

	public static class Screen { public static int width = 1024, height = 768; }
	public static class Debug { public static void Log(object message) { Engine.Print("log: " + message); } }
	public static class Time { public static float deltaTime { get { return 1f / 60; } } }

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Application {
		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }
		public static void Quit() { Engine.Print("quit"); Engine.HasQuit = true; }
	}

	public enum AndroidActivityIndicatorStyle { Large }
	public static class Handheld {
		static AndroidActivityIndicatorStyle style;
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle s) { style = s; }
		public static void StartActivityIndicator() { Engine.Print("indicator: " + style); }
	}

	public enum KeyCode { Escape }
	public struct Touch { }
	public static class Input {
		public static bool multiTouchEnabled;
		public static Touch[] touches { get { return new Touch[0]; } }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && Engine.escape; }
	}

	// Not Unity API: the host's side of the stand-in, used by player/.
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pendingLoad;
		internal static bool escape, tapTaken = true;
		internal static float tapX, tapY;
		public static IEnumerable<GameObject> Objects { get { return objects; } }
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<string> Output = new List<string>(), Drawn = new List<string>();
		public static string Scene;
		public static bool HasQuit;

		internal static void Print(string line) { Output.Add(line); }
		internal static Rect Draw(string what, Rect position) {
			var onScreen = GUI.matrix.Map(position);
			Drawn.Add(what + " " + onScreen);
			return onScreen;
		}
		// Calls a message method by name, as Unity does; an exception in it is logged, not thrown.
		internal static bool Call(Component c, string method) {
			var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return false;
			try { m.Invoke(c, null); }
			catch (TargetInvocationException e) { Print("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
			return true;
		}

		// Destroys every object that is not kept and builds the named scene.
		public static void Load(string name) {
			if (!Scenes.TryGetValue(name, out Action build)) { Print("error: scene '" + name + "' is not in the build"); return; }
			foreach (var g in objects.Where(g => !g.kept).ToList()) Object.Destroy(g);
			Scene = name;
			Print("scene loaded: " + name);
			build();
		}

		// One frame: pending Starts, Update, the GUI pass, then a pending load; a tap at screen pixel x, y when x >= 0.
		public static void Frame(float x = -1, float y = -1, bool escapeKey = false) {
			tapX = x; tapY = y; tapTaken = x < 0; escape = escapeKey;
			Drawn.Clear();
			GUI.matrix = Matrix4x4.identity;
			foreach (var c in Live()) if (!c.started) { c.started = true; Call(c, "Start"); }
			foreach (var c in Live()) Call(c, "Update");
			foreach (var c in Live()) Call(c, "OnGUI");
			tapTaken = true; escape = false;
			if (pendingLoad == null) return;
			var scene = pendingLoad;
			pendingLoad = null;
			Load(scene);
		}
		// The components at the start of a pass, each skipped if it is destroyed or turned off before its turn.
		static IEnumerable<Component> Live() {
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList().Where(c => c != null && c.gameObject.activeInHierarchy);
		}

		// A new run: no objects, no saved values, the default screen.
		public static void Reset() {
			foreach (var g in objects.ToList()) Object.Destroy(g);
			PlayerPrefs.values.Clear();
			Output.Clear();
			Drawn.Clear();
			pendingLoad = null;
			HasQuit = false;
			Input.multiTouchEnabled = false;
			Screen.width = 1024;
			Screen.height = 768;
		}
	}
}
