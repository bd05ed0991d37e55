/*
 * Keeps the local player's score in a static counter and copies it to the Photon player's score
 * and to a UI text that is found by tag on first use.
 */
using UnityEngine;
using Photon;
using UnityEngine.UI;

public class PlayerScoreManager : Photon.PunBehaviour {
	public static int score = 0;
	public string playerName;
	Text scoreText;
	bool scoreMgrInit = false;

	void Start () {
		if (photonView.isMine) {
			score = 0;
			PhotonNetwork.player.SetScore(0);
		}
	}

	/// <summary>
	/// Runs its setup only once, so an object tagged ScoreText must exist by the first scoring
	/// call.
	/// </summary>
	void InitScoreManagerData(){
		if (!scoreMgrInit)
		{
			playerName = PlayerPrefs.GetString ("Player Name");
			scoreText = GameObject.FindGameObjectWithTag ("ScoreText").GetComponent<Text> ();
			scoreMgrInit = true;
		}
	}

	public void scorePickup() {
		if (photonView.isMine) {
			InitScoreManagerData ();
			score += 1;
			PhotonNetwork.player.name = playerName;
			PhotonNetwork.player.SetScore (score);
			scoreText.text = "" + score;
		}
	}

	/// <summary>
	/// Adds 10 points and, unlike scorePickup, does not check photonView.isMine.
	/// </summary>
	public void addScoreAmount() {
		InitScoreManagerData ();
		score = score + 10;
		PhotonNetwork.player.SetScore (score);
		scoreText.text = "" + score;
	}
}
