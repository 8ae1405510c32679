/*
 * Destroys the game object it is attached to whenever destroySelf is invoked.
 */
using UnityEngine;

public class Destroy_Self : MonoBehaviour {

	public void destroySelf() {
		Destroy (gameObject);
	}
}
