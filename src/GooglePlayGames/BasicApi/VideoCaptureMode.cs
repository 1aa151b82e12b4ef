using System;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Unknown, -1, covers result codes outside the listed ones.
	/// </summary>
	[Serializable]
	public enum VideoCaptureMode
	{
		// Corresponds to a result code of -1
		Unknown = -1,

		// Corresponds to a result code of 0
		File = 0,

		// Corresponds to a result code of 1
		Stream = 1,
	};
}
