/*
 * Five seconds after each enable, retags its object as Trail, which makes the racer's collision
 * check count it as a hazard.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnFix : MonoBehaviour {
	void OnEnable() {
		StartCoroutine ("Wait5Sec");
	}

	IEnumerator Wait5Sec() {
		yield return new WaitForSeconds (5f);
		gameObject.tag = "Trail";
	}


}
