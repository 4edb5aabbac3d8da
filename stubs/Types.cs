// Stand-in for the Unity engine (UnityEngine): its value types and the components that the game's
// scripts use, keeping their state with no rendering, sound or physics simulation.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>Kept as Euler angles.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Ray {
		public Vector3 origin;
		public Ray(Vector3 origin) { this.origin = origin; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector3 position;
	}

	public enum TouchPhase { Began, Stationary, Ended }
	public enum KeyCode { LeftArrow, RightArrow, UpArrow }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class Camera : Component {
		public float orthographicSize = 5;
		public float aspect = 16f / 9;
		/// <summary>
		/// Returns any Camera here, while Unity's Camera.main returns the first enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main { get { return FindObjectOfType<Camera>(); } }
		/// <summary>A screen point maps straight to world x and y.</summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(position); }
	}

	public static class Physics {
		/// <summary>Hits the nearest active object with a Collider whose box (position, half its localScale each way) holds the point.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			foreach (GameObject g in GameObject.scene) {
				Vector3 p = g.transform.position, s = g.transform.localScale;
				if (g.activeInHierarchy && g.GetComponent<Collider>() && Math.Abs(ray.origin.x - p.x) <= s.x / 2 && Math.Abs(ray.origin.y - p.y) <= s.y / 2
					&& (hit.transform == null || p.z < hit.transform.position.z)) hit.transform = g.transform;
			}
			return hit.transform != null;
		}
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;
		/// <summary>
		/// Does nothing here, while Unity wakes a sleeping body.
		/// </summary>
		public void WakeUp() { }
		/// <summary>
		/// Adds force straight to velocity, with no mass or time step, unlike Unity.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
		public Texture2D mainTexture;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Texture2D : Object {
		internal byte[] bytes;
	}

	public class TextAsset : Object {
		public string text;
	}

	public class Animator : Component {
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.ContainsKey(name) && (bool)parameters[name]; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return parameters.ContainsKey(name) ? (int)parameters[name] : 0; }
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop, isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}
}
