using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnFix : MonoBehaviour {
	void OnEnable() {
		StartCoroutine ("Wait3Sec");
	}

	IEnumerator Wait3Sec() {
		yield return new WaitForSeconds (5f);
		gameObject.tag = "Trail";
	}


}
