/*
 * Video quality levels with Unknown at -1 and SD through FullHD at 0 to 3.
 */
using System;

namespace GooglePlayGames.BasicApi
{
	[Serializable]
	public enum VideoQualityLevel
	{
		Unknown = -1,

		SD = 0,

		HD = 1,

		XHD = 2,

		FullHD = 3,
	};
}
