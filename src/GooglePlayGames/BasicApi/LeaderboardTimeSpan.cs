namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Time span over which a leaderboard's scores are aggregated.
	/// </summary>
	public enum LeaderboardTimeSpan
	{
		/// <summary>
		/// The numbering starts at 1, so 0 is not a named member.
		/// </summary>
		Daily = 1,
		Weekly = 2,
		AllTime = 3,
	}
}
