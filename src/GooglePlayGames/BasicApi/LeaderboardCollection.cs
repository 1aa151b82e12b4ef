namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Collection over which a leaderboard's scores are aggregated.
	/// </summary>
	public enum LeaderboardCollection
	{
		/// <summary>
		/// The numbering starts at 1, so default(LeaderboardCollection) is not a named member.
		/// </summary>
		Public = 1,
		Social = 2
	}
}
