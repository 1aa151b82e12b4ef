namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Used for conflict resolution, where both an original and unmerged data set
    /// exist, along with their corresponding metadata.
    /// </summary>
    public delegate void ConflictCallback(
        IConflictResolver resolver, 
        ISavedGameMetadata original, 
        byte[] originalData, 
        ISavedGameMetadata unmerged, 
        byte[] unmergedData);
}
