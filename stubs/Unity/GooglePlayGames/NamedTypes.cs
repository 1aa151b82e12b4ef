// Stand-in for the Google Play Games plug-in's types that src/GooglePlayGames names in its interfaces,
// delegates and enums but does not hold itself (GooglePlayGames, GooglePlayGames.BasicApi and its
// Multiplayer, Events, Nearby and SavedGame parts, GooglePlayGames.Native.PInvoke). The game never calls
// these clients, so the types carry no members.
namespace GooglePlayGames
{
    /// <summary>
    /// Client for the player's OAuth tokens.
    /// </summary>
    public interface TokenClient
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    /// <summary>
    /// Native configuration made from a PlayGamesClientConfiguration.
    /// </summary>
    public class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Status codes of the Play Games services calls; src names no value.
    /// </summary>
    public enum CommonStatusCodes
    {
    }

    /// <summary>
    /// Status of a Play Games response; src names no value.
    /// </summary>
    public enum ResponseStatus
    {
    }

    /// <summary>
    /// The player's statistics as the Play Games client reports them.
    /// </summary>
    public class PlayerStats
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// A Play Games event.
    /// </summary>
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A turn-based match.
    /// </summary>
    public class TurnBasedMatch
    {
    }

    /// <summary>
    /// An invitation to a match.
    /// </summary>
    public class Invitation
    {
    }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// A remote Nearby endpoint.
    /// </summary>
    public struct EndpointDetails
    {
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Status of a saved game request; src names no value.
    /// </summary>
    public enum SavedGameRequestStatus
    {
    }

    /// <summary>
    /// Changes to a saved game's metadata.
    /// </summary>
    public struct SavedGameMetadataUpdate
    {
    }
}
