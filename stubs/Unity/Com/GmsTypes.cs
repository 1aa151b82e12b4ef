// Stand-in for the Google Play services Java bindings that src/Com names but does not hold
// (Com.Google.Android.Gms.Common.Api and Com.Google.Android.Gms.Games.Stats). The game never calls
// them, so the types carry no members.
namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Connection to Google Play services.
    /// </summary>
    public class GoogleApiClient
    {
    }

    /// <summary>
    /// Completion status of a Google Play services call.
    /// </summary>
    public class Status
    {
    }

    /// <summary>
    /// A result of type R that arrives later.
    /// </summary>
    public class PendingResult<R>
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// The player's statistics as Google Play services returns them.
    /// </summary>
    public interface PlayerStats
    {
    }

    /// <summary>
    /// The object behind a loadPlayerStats result.
    /// </summary>
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
