/*
 * When enabled, compares the last score with the stored best. A new best is saved, animated and
 * shown, with a sound if sfx is on; otherwise a coroutine cycles through help tips endlessly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RandomizeHelpText : MonoBehaviour {
	public Text txt;
	/// <summary>
	/// Copies the static score at the moment of enabling.
	/// </summary>
	public static int score2 = 0;

	public Animation newBestAnim;
	public Animation helpTextAnim;

	public AudioSource audioSource;
	public AudioClip highscoreSound;
	

	void OnEnable() {
		score2 = PlayerScoreManager.score;
		// GetInt returns 0 for an unset key, so any positive first score counts as a new best.
		if (PlayerScoreManager.score > PlayerPrefs.GetInt ("HighScore")) {
			PlayerPrefs.SetInt ("HighScore", PlayerScoreManager.score);
			newBestAnim.Play ();
			txt.fontSize = 22;
			txt.text = "You scored: " + score2;
			// The sound plays only when the sfx preference is exactly 1.
			if (PlayerPrefs.GetInt("sfx") == 1) {
				audioSource.PlayOneShot (highscoreSound);
			}
		} else {
			StartCoroutine ("RandomizeTextHelpEnum");
		}
	}
	
	/// <summary>
	/// Each tip lasts 5 s: the animation plays, the text changes 0.25 s later and then holds for
	/// 4.75 s, so one full cycle takes 20 s.
	/// </summary>
	IEnumerator RandomizeTextHelpEnum() {
		// The starting color is saved once so that each cycle can undo the red offline warning.
		Color helpColor = txt.color;
		while (true) {
			helpTextAnim.Play ();
			txt.fontSize = 15;
			txt.color = helpColor;
			yield return new WaitForSeconds (0.25f);
			txt.text = "You can destroy other cars and yourself with your trail";
			yield return new WaitForSeconds (4.75f);
			helpTextAnim.Play ();
			yield return new WaitForSeconds (0.25f);
			txt.text = "All Racecars spawn in the middle of the map making it a high-risk region";
			yield return new WaitForSeconds (4.75f);
			helpTextAnim.Play ();
			yield return new WaitForSeconds (0.25f);
			txt.text = "You are invincible from death within the first 4 seconds of the game";
			// When offline, the third and fourth slots show a red connection warning instead of
			// the tip, and its larger font stays until the loop resets it.
			if (!PhotonNetwork.connected) {
				txt.fontSize = 18;
				txt.color = Color.red;
				txt.text = "You need an internet connection to play!";
			}
			yield return new WaitForSeconds (4.75f);
			helpTextAnim.Play ();
			yield return new WaitForSeconds (0.25f);
			txt.text = "The more fuel you pick up the faster you will be";
			if (!PhotonNetwork.connected) {
				txt.fontSize = 18;
				txt.color = Color.red;
				txt.text = "You need an internet connection to play!";
			}
			yield return new WaitForSeconds (4.75f);
		}

	}
}
