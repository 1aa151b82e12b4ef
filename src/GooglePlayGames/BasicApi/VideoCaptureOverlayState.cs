using System;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// The state of the video capture (This usually refers to the status of the overlay which is over the screen).
	/// </summary>
	[Serializable]
	public enum VideoCaptureOverlayState
	{
		/// <summary>
		/// Corresponds to a result code of -1
		/// </summary>
		Unknown = -1,	

		/// <summary>
		/// Corresponds to a result code of 1.
		/// </summary>
		Shown = 1,			
		
		/// <summary>
		/// Corresponds to a result code of 2.
		/// </summary>
		Started = 2,		
		
		/// <summary>
		/// Corresponds to a result code of 3.
		/// </summary>
		Stopped = 3,		

		/// <summary>
		/// Corresponds to a result code of 4.
		/// </summary>
		Dismissed = 4		
	};
}
