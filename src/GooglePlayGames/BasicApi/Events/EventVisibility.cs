namespace GooglePlayGames.BasicApi.Events
{
	/// <summary>
	/// Visibility of an event.
	/// </summary>
	public enum EventVisibility
	{
		/// <summary>
		/// Event is hidden by the user.
		/// </summary>
		Hidden = 1,

		/// <summary>
		/// Event is revealed by the user.
		/// </summary>
		Revealed = 2
	}
}
