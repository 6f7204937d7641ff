// A plain stand-in for the Unity engine: only what the scripts call, plus the frame loop that runs them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 left = new(-1, 0, 0), right = new(1, 0, 0), up = new(0, 1, 0), down = new(0, -1, 0), forward = new(0, 0, 1), back = new(0, 0, -1);
		public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
		public Vector3 normalized => N.Vector3.Normalize(this);
		public float sqrMagnitude => ((N.Vector3)this).LengthSquared();
		public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);
		public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
		public static Vector3 operator -(Vector3 a) => -(N.Vector3)a;
		public static Vector3 operator *(Vector3 a, float f) => (N.Vector3)a * f;
		public static Vector3 operator *(float f, Vector3 a) => (N.Vector3)a * f;
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion {
		N.Quaternion q;
		public static implicit operator N.Quaternion(Quaternion r) => r.q;
		public static implicit operator Quaternion(N.Quaternion q) => new() { q = q };
		public static Quaternion identity => N.Quaternion.Identity;
		const float D = MathF.PI / 180;
		public static Quaternion Euler(float x, float y, float z) => N.Quaternion.CreateFromYawPitchRoll(y * D, x * D, z * D);
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) => N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(default, -forward, upwards));
		public static Quaternion operator *(Quaternion a, Quaternion b) => a.q * b.q;
	}

	public class Transform {
		public Vector3 position, localScale = new(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 forward => N.Vector3.Transform(Vector3.forward, rotation);
	}

	public class GameObject {
		public string name, tag = "Untagged";
		public Transform transform = new();
		internal List<Component> components = new();
		internal bool started, destroyed;
		public GameObject(string name, params Type[] components) {
			this.name = name;
			foreach (var t in components) { Add((Component)Activator.CreateInstance(t)); }
			Engine.scene.Add(this);
		}
		internal void Add(Component c) { c.gameObject = this; components.Add(c); }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => Engine.scene.Find(o => o.name == name);
		/// <summary>
		/// A component that lacks the method is skipped silently, unlike Unity's SendMessage, which
		/// by default logs an error when nothing receives the message.
		/// </summary>
		internal void Send(string method, object arg = null) {
			foreach (var c in components.OfType<MonoBehaviour>().ToArray()) {
				var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke(c, m.GetParameters().Length > 0 ? new[] { arg } : null);
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string method) => gameObject.Send(method);
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Collider : Component {
		internal HashSet<Collider> touching = new();
		internal override Component Copy() => new Collider();
		internal float Radius() {
			var s = transform.localScale;
			return Math.Max(s.x, Math.Max(s.y, s.z)) / 2;
		}
	}

	/// <summary>
	/// No gravity acts on a body in this stub, unlike Unity, where a Rigidbody falls under gravity
	/// by default; only forces from AddForce move it.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		internal N.Vector3 force;
		public void AddForce(Vector3 f) => force += f;
	}

	public class MonoBehaviour : Component {
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var o = new GameObject(original.name) { tag = original.tag, transform = new() { position = position, rotation = rotation, localScale = original.transform.localScale } };
			foreach (var c in original.components) { o.Add(c.Copy()); }
			return o;
		}
		public static void Destroy(GameObject o) => o.destroyed = true;
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static Dictionary<string, float> axes = new();
		public static HashSet<KeyCode> keysDown = new();
		/// <summary>
		/// An axis that was never set gives 0 in this stub, unlike Unity, which throws an
		/// ArgumentException for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axis) => axes.GetValueOrDefault(axis);
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class Time {
		public static float time, fixedDeltaTime = 0.02f;
	}

	public static class Mathf {
		public static float Exp(float f) => MathF.Exp(f);
	}

	public static class Random {
		static System.Random r = new();
		public static int Range(int min, int max) => r.Next(min, max);
		/// <summary>
		/// This float range never returns max, unlike Unity's float Random.Range, which can.
		/// </summary>
		public static float Range(float min, float max) => min + r.NextSingle() * (max - min);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application {
		public static void Quit() => Engine.quit = true;
		public static void LoadLevel(int level) => Engine.level = level;
	}

	public static class Engine {
		public static List<GameObject> scene = new();
		public static List<Action> levels = new();
		public static bool quit;
		internal static int level = -1;

		static T[] All<T>() => scene.SelectMany(o => o.components.OfType<T>()).ToArray();

		public static void Frame() {
			foreach (var o in scene.Where(o => !o.started).ToArray()) {
				o.started = true;
				o.Send("Start");
			}
			Array.ForEach(scene.ToArray(), o => o.Send("FixedUpdate"));
			foreach (var b in All<Rigidbody>()) {
				b.velocity = b.force * Time.fixedDeltaTime + b.velocity;
				b.transform.position = (N.Vector3)b.velocity * Time.fixedDeltaTime + b.transform.position;
				b.force = default;
			}
			var cs = All<Collider>();
			foreach (var a in cs) {
				foreach (var b in cs) {
					// Triggers here come from the overlap of spheres whose radius is half the
					// largest scale, and they need neither isTrigger nor a Rigidbody, unlike
					// Unity.
					bool inside = a != b && Vector3.Distance(a.transform.position, b.transform.position) < a.Radius() + b.Radius();
					if (inside ? a.touching.Add(b) : a.touching.Remove(b)) {
						a.gameObject.Send(inside ? "OnTriggerEnter" : "OnTriggerExit", b);
					}
				}
			}
			Array.ForEach(scene.ToArray(), o => o.Send("Update"));
			Time.time += Time.fixedDeltaTime;
			scene.RemoveAll(o => o.destroyed);
			Input.keysDown.Clear();
			if (level >= 0) {
				scene.Clear();
				levels[level]();
				level = -1;
			}
		}
	}
}
