// Plain stand-in for the Unity engine, which is not rebuilt: what the scripts call and the start needs
// to drive them. What a player would see or hear is printed as it happens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Q = System.Numerics.Quaternion;
using V = System.Numerics.Vector3;

namespace UnityEngine.SceneManagement { }

namespace UnityEngine.UI {
	public class Text : Component {
		string t;
		public string text { get => t; set { if (t != value) Console.WriteLine(gameObject.name + ": " + value); t = value; } }
	}
	public class Image : Component { }
}

namespace UnityEngine {
	public enum Space { Self }
	public struct Touch { }
	public class Collision { }
	public class Canvas : Component { }
	public class Camera : Component { }
	public class AudioClip { public string name; }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		// Unsigned angle in degrees between the two vectors
		public static float Angle(Vector2 a, Vector2 b) {
			float d = MathF.Sqrt((a.x * a.x + a.y * a.y) * (b.x * b.x + b.y * b.y));
			return d == 0 ? 0 : MathF.Acos(Math.Clamp((a.x * b.x + a.y * b.y) / d, -1, 1)) * 180 / MathF.PI;
		}
	}

	public static class Mathf {
		// Halves to even; a -0 shows as 00, as under Unity's Mono runtime
		public static float Round(float f) => (float)Math.Round(f) + 0f;
	}

	/// <summary>
	/// A settable field here; in Unity, Screen.height is read-only and comes from the display.
	/// </summary>
	public static class Screen { public static int height; }

	public static class Input {
		public static Vector3 mousePosition;
		public static bool down, up; // set by the start for one frame
		/// <summary>
		/// Both ignore the button number, unlike Unity, which reports each button separately.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => down;
		public static bool GetMouseButtonUp(int button) => up;
	}

	public static class Time {
		public static float deltaTime;
		// One frame: Start once, then Update, of enabled behaviours on active objects, then coroutines
		public static void Step(float dt) {
			deltaTime = dt;
			var live = GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.parts).OfType<MonoBehaviour>().ToList();
			foreach (var b in live.Where(b => b.enabled && !b.started)) { b.started = true; b.Call("Start"); }
			foreach (var b in live) if (b.enabled && b.gameObject.activeSelf) b.Call("Update");
			foreach (var b in live) b.Tick();
			Input.down = Input.up = false;
		}
	}

	public static class PlayerPrefs {
		// Kept as key=value lines in the working folder
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> Load() => File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new();
		public static int GetInt(string key, int value) => Load().TryGetValue(key, out var v) ? int.Parse(v) : value;
		public static float GetFloat(string key, float value) => Load().TryGetValue(key, out var v) ? float.Parse(v) : value;
		public static void SetInt(string key, int value) {
			var keys = Load();
			keys[key] = value.ToString();
			File.WriteAllLines(file, keys.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class GameObject {
		public static List<GameObject> all = new();
		public string name, tag;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> parts = new();
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; parts.Add(c); return c; }
		public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) { if (value != activeSelf) Console.WriteLine(name + (value ? " shown" : " hidden")); activeSelf = value; }
		// Calls the method, private ones too, on the object's behaviours
		public void SendMessage(string method, object value) { foreach (var b in parts.OfType<MonoBehaviour>()) b.Call(method, value); }
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		Vector3 p;
		Q q = Q.Identity;
		public Vector3 position { get => p; set { p = value; if (GetComponent<Rigidbody>() != null) Console.WriteLine(gameObject.name + " at " + p); } }
		// No parents: local and world angles are one rotation, applied z, then x, then y
		public Vector3 localEulerAngles { set => q = Euler(value.x, value.y, value.z); }
		public Vector3 eulerAngles { get {
			Vector3 f = forward, u = Turn(V.UnitY), r = Turn(V.UnitX);
			return new Vector3(Deg(MathF.Asin(-f.y)), Deg(MathF.Atan2(f.x, f.z)), Deg(MathF.Atan2(r.y, u.y)));
		} }
		public Vector3 forward => Turn(V.UnitZ);
		public void Rotate(float x, float y, float z, Space space) => q *= Euler(x, y, z);
		Vector3 Turn(V v) { v = V.Transform(v, q); return new Vector3(v.X, v.Y, v.Z); }
		static Q Euler(float x, float y, float z) => Q.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180);
		static float Deg(float r) => (r * 180 / MathF.PI + 360) % 360;
	}

	public class Collider : Component {
		/// <summary>
		/// A plain string comparison, so a tag that is not defined gives false here, unlike Unity,
		/// which reports an error.
		/// </summary>
		public bool CompareTag(string tag) => gameObject.tag == tag;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		/// <summary>
		/// Only prints the force's size and direction; unlike Unity, the body does not move.
		/// </summary>
		public void AddForce(Vector3 f) {
			float n = MathF.Sqrt(f.x * f.x + f.y * f.y + f.z * f.z);
			Console.WriteLine($"{gameObject.name} shot with force {n:0.##} along {f * (1 / n)}");
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public void Play() => PlayOneShot(clip);
		public void PlayOneShot(AudioClip clip, float volume = 1) => Console.WriteLine($"sound {clip.name} at volume {volume:0.##}");
	}

	public class MonoBehaviour : Component {
		public bool enabled = true;
		internal bool started;
		List<IEnumerator> routines = new();
		public static void print(object message) => Console.WriteLine(message);
		// Runs to the first yield now, the rest in the frames
		public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) routines.Add(routine); }
		internal void Tick() {
			foreach (var r in routines.ToList())
				if (!(r.Current is WaitForSeconds w && (w.seconds -= Time.deltaTime) > 1e-4f) && !r.MoveNext()) routines.Remove(r);
		}
		internal void Call(string method, params object[] args) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}
}
