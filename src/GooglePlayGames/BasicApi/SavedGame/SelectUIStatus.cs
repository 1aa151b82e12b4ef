namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// The status of the SavedGame UI invocation.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>
        /// A saved game was selected.
        /// </summary>
        SavedGameSelected,

        /// <summary>
        /// The user closed the UI.
        /// </summary>
        UserClosedUI,

        /// <summary>
        /// The request to open the UI timed out.
        /// </summary>
        TimeoutError,

        /// <summary>
        /// A new game save needs to be created in order to finish this operation.
        /// </summary>
        RequestedSavedGameCreation,

        /// <summary>
        /// A successful (but possibly stale) game save was located.
        /// </summary>
        SavedGameNoConflict,

        /// <summary>
        /// An internal error has occurred.
        /// </summary>
        InternalError
    }
}
