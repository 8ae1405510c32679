/*
 * Keeps the camera on the hero's x position, toggles pause with P by setting Time.timeScale to
 * zero or one, and shows a score in score_text that rises every unpaused frame.
 */
using UnityEngine;

public class Camera_Follow : MonoBehaviour {

	public Transform hero;
	public GUIText score_text;
	int score;
	bool paused;
	// Use this for initialization
	void Start () {
		score = 0;
		paused = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.P)) {
			if(paused) {
				Time.timeScale = 1.0f;
			}
			else {
				Time.timeScale = 0.0f;
			}
			paused = !paused;
		}
		if(!paused) {
			// Counts frames rather than seconds, so higher frame rates raise the score faster.
			score++;
		}
		score_text.text = "" + score;
		transform.position = new Vector3 (hero.position.x, 0, -30);
	}

	public void setScore(int new_score) {
		score = new_score;
	}

	public bool isPaused() {
		return paused;
	}
}
