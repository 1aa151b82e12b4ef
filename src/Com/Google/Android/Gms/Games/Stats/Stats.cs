/*
 * Declares the player-stats contract: loadPlayerStats takes a GoogleApiClient and a bool and
 * returns a pending result, and Stats_LoadPlayerStatsResult extends Result to add getPlayerStats.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;
namespace Com.Google.Android.Gms.Games.Stats
{
	/// <summary>
	/// Interface Stats.
	/// </summary>
	public interface Stats
	{
		PendingResult<Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}
	
	/// <summary>
	/// Interface Stats_LoadPlayerStatsResult.
	/// </summary>
	public interface Stats_LoadPlayerStatsResult : Result
	{
		PlayerStats getPlayerStats();
	}
}
