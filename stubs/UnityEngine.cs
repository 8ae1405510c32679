// A stand-in for the Unity engine, not Unity: what src/ and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { Space, P }
public record struct Vector2 (float x, float y);
public record struct Vector3 (float x, float y, float z);
public struct Quaternion { }
public class Collision2D { public GameObject gameObject; }
public class MonoBehaviour : Component { }
public class GUIText { public string text; }
public class Collider2D : Component { public bool isTrigger; }

public static class Mathf { public static float Abs (float f) => Math.Abs (f); }
public static class Time { public static float time, timeScale = 1; }

public static class Random { public static float Range (float min, float max) => min + System.Random.Shared.NextSingle () * (max - min); }

public static class Input {
	public static string keys;
	/// <summary>
	/// Any axis name gives 1 while the keys hold '&gt;', else -1 for '&lt;', else 0, with none of
	/// the smoothing Unity gives keyboard axes.
	/// </summary>
	public static float GetAxis (string axis) => keys.Contains ('>') ? 1 : keys.Contains ('<') ? -1 : 0;
	/// <summary>
	/// True on every frame whose keys contain the key's name, unlike Unity, which reports only the
	/// frame the key goes down.
	/// </summary>
	public static bool GetKeyDown (KeyCode key) => keys.Contains (key + "");
}

public static class Application {
	public static Dictionary<string, Action> levels = new ();
	public static List<GameObject> scene = [];
	static HashSet<GameObject> started = [];
	static Action next;
	public static void LoadLevel (string name) => next = levels [name];

	public static void Frame () {
		var objects = scene.ToArray ();
		foreach (var o in objects.Where (started.Add))
			o.Send ("Start");
		foreach (var o in objects)
			o.Send ("Update");
		if (Time.timeScale != 0)
			foreach (var o in scene)
				o.rigidbody2D?.Step ();
		Time.time += .02f * Time.timeScale;
		next?.Invoke ();
		next = null;
	}
}

public class Object {
	public static Object Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
		var copy = new GameObject (original.tag, original.parts.Select (p => (Component) p.MemberwiseClone ()).ToArray ());
		copy.transform.position = position;
		Application.scene.Add (copy);
		return copy;
	}

	/// <summary>
	/// Removes the object from the scene at once, unlike Unity, which destroys it after the current
	/// Update loop.
	/// </summary>
	public static void Destroy (GameObject obj) => Application.scene.Remove (obj);
}

public class GameObject : Component {
	public string tag;
	internal Component [] parts;

	public GameObject (string tag, params Component [] parts) {
		this.tag = tag;
		this.parts = parts;
		foreach (var p in parts.Append (this))
			p.gameObject = this;
	}

	public static GameObject [] FindGameObjectsWithTag (string tag) => Application.scene.Where (o => o.tag == tag).ToArray ();

	internal void Send (string message, params object [] args) {
		foreach (var s in parts.OfType<MonoBehaviour> ())
			s.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (s, args);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => GetComponent<Transform> ();
	public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D> ();
	public T GetComponent<T> () => gameObject.parts.OfType<T> ().FirstOrDefault ();
}

public class Transform : Component {
	public Vector3 position, localScale = new (1, 1, 1);
	public Quaternion rotation;
}

public class Rigidbody2D : Component {
	public Vector2 velocity;

	public void AddForce (Vector2 force) {
		velocity.x += force.x * .02f;
		velocity.y += force.y * .02f;
	}

	// Boxes are position and scale; x < 0 for a sprite turned left.
	internal void Step () {
		AddForce (new (0, -9.81f));
		var t = transform;
		t.position.x += velocity.x * .02f;
		t.position.y += velocity.y * .02f;
		foreach (var c in Application.scene.SelectMany (o => o.parts.OfType<Collider2D> ())) {
			var (p, s) = (c.transform.position, c.transform.localScale);
			if (c.gameObject == gameObject || Math.Abs (p.x - t.position.x) * 2 >= Math.Abs (s.x) + Math.Abs (t.localScale.x)
			    || Math.Abs (p.y - t.position.y) * 2 >= s.y + t.localScale.y)
				continue;
			if (c.isTrigger)
				gameObject.Send ("OnTriggerEnter2D", c);
			else {
				t.position.y = p.y + (s.y + t.localScale.y) / 2;
				velocity.y = 0;
				gameObject.Send ("OnCollisionEnter2D", new Collision2D { gameObject = c.gameObject });
			}
		}
	}
}

public class Animator : Component {
	public void SetFloat (string name, float value) { }
	public void SetBool (string name, bool value) { }
}
