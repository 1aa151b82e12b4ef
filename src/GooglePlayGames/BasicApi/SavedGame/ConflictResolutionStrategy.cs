namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// How conflicts are to be resolved.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Automatically resolve by the longest playtime of the two saves
        /// </summary>
        UseLongestPlaytime,

        /// <summary>
        /// Always use the original saved game data
        /// </summary>
        UseOriginal,

        /// <summary>
        /// Always use the unmerged saved game data
        /// </summary>
        UseUnmerged,

        /// <summary>
        /// Have the user decide which data to use. A UI will be presented to the user if this is specified.
        /// </summary>
        UseManual,

        /// <summary>
        /// Automatically resolve conflicts in favor of the last time each user
        /// played the game, regardless of if the user succeeded or not.
        /// </summary>
        UseLastKnownGood,

        /// <summary>
        /// Automatically resolve conflicts in favor of the most recently saved game.
        /// </summary>
        UseMostRecentlySaved
    }
}
