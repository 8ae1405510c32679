// The engine's part: loads the level "main" and plays a frame a line of keys.
using UnityEngine;

public static class Program {
	public static Transform hero, camera;
	public static GUIText score_text;
	/// <summary>
	/// Explosions seen after the previous frame; Play destroys them after the next frame, then
	/// refreshes this list.
	/// </summary>
	static GameObject [] explosions = [];

	/// <summary>
	/// The Transform goes first, centred at (x, y, 0) with the box size as its scale, then the
	/// given parts follow.
	/// </summary>
	static GameObject Make (string tag, float x, float y, float width, float height, params Component [] parts) =>
		new (tag, [new Transform { position = new (x, y, 0), localScale = new (width, height, 1) }, .. parts]);

	public static void Load () {
		// Registered as level main, so loading that level reruns this method, which builds new
		// objects and reassigns hero and camera.
		Application.levels ["main"] = Load;
		// Explosion and bomb stay out of the scene list, so they get no Start or Update; other
		// components hold them as templates.
		var explosion = Make ("Explosion", 0, 0, 3, 3, new Collider2D { isTrigger = true }, new Destroy_Self ());
		var bomb = Make ("Bomb", 0, 0, 1, 1, new Collider2D (), new Rigidbody2D (), new Bomb_Timer { explosion = explosion });
		hero = Make ("Player", 0, 1, 1, 1, new Collider2D (), new Rigidbody2D (), new Animator (), new Player_Movement ()).transform;
		// One new GUIText fills both score_text fields, so the text Main prints is the one
		// Camera_Follow holds.
		camera = Make ("MainCamera", 0, 0, 1, 1, new Camera_Follow { hero = hero, score_text = score_text = new () }).transform;
		Application.scene = [
			Make ("Ground", 0, 0, 100, 1, new Collider2D ()),
			Make ("Respawn", 0, -10, 1000, 1, new Collider2D ()),
			Make (null, 0, 10.5f, 1, 1, new Bomb_Spawn { bomb = bomb }),
			hero.gameObject,
			camera.gameObject
		];
	}

	// An explosion's closing animation event fires a frame after it appears.
	public static void Play (string keys) {
		Input.keys = keys;
		Application.Frame ();
		foreach (var e in explosions)
			e.GetComponent<Destroy_Self> ().destroySelf ();
		explosions = GameObject.FindGameObjectsWithTag ("Explosion");
	}

	public static void Main () {
		Load ();
		for (string line; (line = System.Console.ReadLine ()) != null;) {
			Play (line);
			System.Console.WriteLine ($"score {score_text.text} hero {hero.position} facing {hero.localScale.x} camera {camera.position} bombs {GameObject.FindGameObjectsWithTag ("Bomb").Length}");
		}
	}
}
