using UnityEngine;

public class Player_Movement : MonoBehaviour {
	public float move_speed = 10f;
	public float top_speed = 25f;
	public float jump_force = 100f;
	bool grounded;
	Animator anim;
	Camera_Follow cam;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		// Throws if no object is tagged MainCamera; uses the first one found.
		cam = GameObject.FindGameObjectsWithTag ("MainCamera") [0].GetComponent<Camera_Follow> ();
	}
	
	// Update is called once per frame
	void Update () {

		//flip sprite depending on movement direction
		if ((Input.GetAxis ("Horizontal") < 0 && transform.localScale.x > 0) ||
		    (Input.GetAxis ("Horizontal") > 0 && transform.localScale.x < 0)) {
			Vector3 temp = transform.localScale;
			temp.x *= -1;
			transform.localScale = temp;
		}

		// Input still runs while paused, so the pause flag blocks forces here.
		if (rigidbody2D.velocity.x * Input.GetAxis ("Horizontal") < top_speed && !cam.isPaused()) {
			rigidbody2D.AddForce (new Vector2 (Input.GetAxis ("Horizontal") * move_speed, 0));
		}
		anim.SetFloat ("Speed", Mathf.Abs(rigidbody2D.velocity.x));

		//jump when grounded
		if (Input.GetKeyDown (KeyCode.Space) && grounded && !cam.isPaused()) {
			rigidbody2D.AddForce(new Vector2 (0, jump_force));
			// Cleared on jump and set again only by touching Ground, which prevents repeated jumps
			// in the air.
			grounded = false;
		}
		anim.SetBool ("Jumping", !grounded);
	}

	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.tag == "Ground"){
			//reset grounded upon hitting ground
			grounded = true;
		}
		if (col.gameObject.tag == "Respawn"){
			//reset level upon contacting bottom wall
			cam.setScore(0);
			// Falling onto the Respawn wall and touching an Explosion trigger both zero the score
			// and reload the "main" scene.
			Application.LoadLevel("main");
		}
	}
	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Explosion") {
			cam.setScore(0);
			Application.LoadLevel("main");
		}
	}

}
