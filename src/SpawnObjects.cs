/*
 * Hides a pickup and turns off its collider for a random time, both at start and whenever an
 * object tagged PlayerControl touches it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnObjects : MonoBehaviour {
	private int randomInt;

	void Start () {
		StartCoroutine ("Spawn");
	}
	
	void OnTriggerEnter2D(Collider2D c) {
		if (c.tag == "PlayerControl") {
			StartCoroutine ("Spawn");
		}
	}

	IEnumerator Spawn() {
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		gameObject.GetComponent<Collider2D> ().enabled = false;
		// The int overload excludes 20, so the wait is 5 to 19 whole seconds.
		randomInt = Random.Range (5,20);
		yield return new WaitForSeconds (randomInt);
		gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		gameObject.GetComponent<Collider2D> ().enabled = true;
	}
}
