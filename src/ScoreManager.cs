/*
 * Stores integer scores per user name and per score type in nested dictionaries, which each public
 * call creates on demand, and lists the user names sorted by one score type.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Photon;

public class ScoreManager : Photon.PunBehaviour
{
	private Dictionary<string, Dictionary<string, int>> playerScores;

	private void Start ()
	{
	}

	private void Init()
	{
		if (playerScores != null)
		{
			return;
		}

		this.playerScores = new Dictionary<string, Dictionary<string, int>>();
	}

	public int GetScore( string username, string scoreType) {
		this.Init();

		// An unknown user or score type reads as 0 instead of throwing.
		if (!this.playerScores.ContainsKey(username)) {
			return 0;
		}

		if (!this.playerScores[username].ContainsKey(scoreType)) {
			return 0;
		}

		return this.playerScores[username][scoreType];
	}

	public void SetScore( string username, string scoreType, int score ) {
		this.Init();

		if (!this.playerScores.ContainsKey(username))
		{
			this.playerScores[username] = new Dictionary<string, int>();
		}

		this.playerScores[username][scoreType] = score;
	}

	public string[] GetPlayerNames( string sortingScoreType ) {
		this.Init();

		// Users who lack the sorting type rank as 0, so scores of 3, 7 and a missing entry come
		// out as 7, 3 and then the missing one.
		return this.playerScores.Keys.OrderByDescending( (n) => GetScore(n, sortingScoreType) ).ToArray();
	}
}
