namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Where on a leaderboard the results should start. In TopScores mode, results
	/// will start at the top of the leaderboard, regardless of the player's current rank.
	/// In PlayerCentered mode, results will be centered on the player's current rank; that is,
	/// the player will be roughly in the middle.
	/// </summary>
	public enum LeaderboardStart
	{
		/// <summary>
		/// The numbering starts at 1, so default(LeaderboardStart), value 0, is not a named member.
		/// </summary>
		TopScores = 1,
		PlayerCentered = 2
	}
}
