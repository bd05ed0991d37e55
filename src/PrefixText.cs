/*
 * Writes one of nine randomly chosen title prefixes into the text when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrefixText : MonoBehaviour {
	public Text txt;
	private int randomInt;

	void Start() {
		// The int overload excludes 9, so randomInt is 0 to 8 and exactly one of the branches
		// below runs.
		randomInt = Random.Range (0, 9);
		
		if (randomInt == 0) {
			txt.text = "The Legendary ...";
		}
		if (randomInt == 1) {
			txt.text = "The Chosen One ...";
		}
		if (randomInt == 2) {
			txt.text = "The Heroic ...";
		}
		if (randomInt == 3) {
			txt.text = "The Awesome ...";
		}
		if (randomInt == 4) {
			txt.text = "The Marvelous ...";
		}
		if (randomInt == 5) {
			txt.text = "The Spectacular ...";
		}
		if (randomInt == 6) {
			txt.text = "The Superb ...";
		}
		if (randomInt == 7) {
			txt.text = "The Phenomenal ...";
		}
		if (randomInt == 8) {
			txt.text = "The Astounding ...";
		}
	}
}
