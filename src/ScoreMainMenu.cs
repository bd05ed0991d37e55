/*
 * Start is empty, so this component adds no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreMainMenu : MonoBehaviour {
	
	void Start () {
	}
}
