using UnityEngine;

public class Bomb_Timer : MonoBehaviour {
	float timer;
	public float countdown = 3.0f;
	public GameObject explosion;
	// Use this for initialization
	void Start () {
		timer = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Time.time is scaled, so the fuse freezes while the game is paused with timeScale 0.
		if (Time.time - timer >= countdown) { //3.0f seconds
			Instantiate(explosion, transform.position, transform.rotation);
			Destroy (this.gameObject);
		}
	}
}
