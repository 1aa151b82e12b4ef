using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Meta data associated with the saved game, excluding the bytes of the
    /// saved game itself.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Returns true if the metadata instance is valid, it has been opened with a 
        /// provider (e.g. Cloud Storage) and has not been closed.
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// The unique filename of the saved game.  This filename does not change for each 
        /// new version of the game, but is a method of identifying the saved game.
        /// </summary>
        string Filename { get; }

        /// <summary>
        /// The game provided description of the currently saved game.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Returns the URL to use to fetch the cover image.   This URL is only valid for the 
        /// current Google Play Game user and should not be shared.
        ///
        /// When retrieving this url, the data is sent over https, and the URL has an expiration
        /// date.
        ///
        /// In addition, this URL should not be used as a key for caches, as it may vary from request
        /// to request.
        /// </summary>
        string CoverImageURL { get; }

        /// <summary>
        /// The amount of time that the saved game was played.
        /// </summary>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// The last time the saved game was modified. This is used to determine
        /// which version of a particular saved game is newer.  Note that modification
        /// refers to either a change of the metadata or data for the saved game.
        /// </summary>
        /// <value>The last time the saved game was modified timestamp in milliseconds.</value>
        DateTime LastModifiedTimestamp { get; }
    }
}
