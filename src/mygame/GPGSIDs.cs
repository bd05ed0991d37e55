/*
 * The same leaderboard id constant is declared globally and in mygame, with class names differing
 * in case.
 */
using UnityEngine;

public static class GPGSIds {
	public const string leaderboard_leaderboards = "LEADERBOARD_ID_PLACEHOLDER";
}

namespace mygame {
	public static class GPGSIDs {
		public const string leaderboard_leaderboards = "LEADERBOARD_ID_PLACEHOLDER";
	}
}
