/*
 * Turns on the map icon the first time a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class ActivateChildOnEnter : MonoBehaviour {

	public GameObject MapIcon;

	void OnTriggerEnter (Collider other) {

		if (!triggered && other.gameObject.tag == "Player") {
			MapIcon.SetActive (true);
			triggered = true;
		}

	}

	private bool triggered = false;
}
