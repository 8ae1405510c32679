/*
 * Drives the level through Program in scripted frames and checks the hero's jump, pause, movement
 * and respawn, and the bomb fuse and explosions. Each test calls Load first, then uses the local
 * Play helper, which plays one line of keys per frame up to a count or until a condition holds,
 * and returns the number of frames played.
 */
using UnityEngine;
using Xunit;
using static Program;

public class GameTest {
	static GameObject Find (string tag) => GameObject.FindGameObjectsWithTag (tag) is [var first, ..] ? first : null;

	static int Play (string keys, int frames = 1, System.Func<bool> until = null) {
		int played = 0;
		// The condition is checked before each frame, so one that is already true plays no frame
		// and returns 0.
		for (; played < frames && until?.Invoke () != true; played++)
			Program.Play (keys);
		return played;
	}

	[Fact]
	public void JumpPauseRunAndFall () {
		Load ();
		var first = hero;
		hero.position = new (5, 1, 0);
		Play ("Space", 3);
		var rise = hero.rigidbody2D.velocity.y;
		Play ("", 30);
		Play ("Space", 2);
		Play ("P");
		Play (">", 2);
		Assert.InRange (rise, 1, 2);
		Assert.Equal (new Vector2 (0, rise), hero.rigidbody2D.velocity);
		Play ("P");
		Assert.Equal ("36", score_text.text);
		Assert.Equal (new Vector3 (5, 0, -30), camera.position);
		Play ("<", 150);
		Assert.True (hero.localScale.x < 0);
		Assert.InRange (hero.rigidbody2D.velocity.x, -25.3f, -24.9f);
		Play ("<", 150);
		Assert.NotSame (first, hero);
	}

	[Fact]
	public void BombsFuseExplosion () {
		Load ();
		hero.position = new (40, 1, 0);
		Play ("", 80, () => Find ("Bomb") != null);
		var bomb = Find ("Bomb");
		// Counts frames until the first bomb leaves the scene: 150 frames at .02 seconds each is 3
		// seconds of game time at time scale 1.
		Assert.InRange (Play ("", 200, () => Find ("Bomb") != bomb), 150, 152);
		Assert.Equal (bomb.transform.position, Find ("Explosion").transform.position);
		Assert.NotEqual (0, bomb.transform.position.x);
		Play ("");
		Assert.Null (Find ("Explosion"));
		var bombs = new System.Collections.Generic.HashSet<GameObject> ();
		Play ("", 1500, () => { bombs.UnionWith (GameObject.FindGameObjectsWithTag ("Bomb")); return false; });
		Assert.InRange (bombs.Count, 21, 38);
		var first = hero;
		Object.Instantiate (bomb.GetComponent<Bomb_Timer> ().explosion, hero.position, default);
		Play ("");
		Assert.NotSame (first, hero);
	}
}
