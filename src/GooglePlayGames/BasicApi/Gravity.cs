namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// A UI gravity, specifying the position of certain UI elements.
	/// </summary>
	public enum Gravity
	{
		/// <summary>
		/// The values equal Android's Gravity constants, so keep them unchanged.
		/// </summary>
		TOP = 48,
		BOTTOM = 80,
		LEFT = 3,
		RIGHT = 5,
		CENTER_HORIZONTAL = 1
	}
}
