/*
 * Spawns a copy of bomb at this object's position after a random delay of 0.5 to 1.5 seconds, then
 * picks a fresh delay.
 */
using UnityEngine;

public class Bomb_Spawn : MonoBehaviour {
	public GameObject bomb;
	float cooldown;
	float timer;
	// Use this for initialization
	void Start () {
		timer = Time.time;
		cooldown = Random.Range (0.5f, 1.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - timer > cooldown) {
			GameObject spawn = Instantiate (bomb, transform.position, transform.rotation) as GameObject;
			// The sideways push falls between -300 and 300, so the bomb prefab must carry a
			// Rigidbody2D.
			spawn.rigidbody2D.AddForce (new Vector2 (100 * Random.Range(-3f, 3f), 0));
			timer = Time.time;
			cooldown = Random.Range (0.5f, 1.5f);
		}
	}
}
