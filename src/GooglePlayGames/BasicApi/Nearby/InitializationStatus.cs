namespace GooglePlayGames.BasicApi.Nearby
{
    // <summary>
    // Nearby initialization status.
    // </summary>
    public enum InitializationStatus
    {
        // <summary>
        // The nearby was initialized successfully, and can be used.
        // </summary>
        Success,

        // <summary>
        // The nearby API library needs to be updated to the latest version.
        // </summary>
        VersionUpdateRequired,

        // <summary>
        // An internal error occurred, no further detail is available.
        // </summary>
        InternalError,
    }
}
