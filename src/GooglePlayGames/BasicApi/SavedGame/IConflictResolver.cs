namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Resolves the conflict between two states of saved game data.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Accepts the original player saved game metadata.
        /// </summary>
        /// <param name="chosenMetadata">Accepted saved game metadata that will be committed.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);

        /// <summary>
        /// Resolve such that both the chosenMetadata and updated data is saved.
        /// </summary>
        /// <param name="chosenMetadata">Metadata to use.</param>
        /// <param name="metadataUpdate">Metadata update which reflects the resolution.</param>
        /// <param name="updatedData">Updated data to use to resolve the conflict.</param>
        void ResolveConflict(ISavedGameMetadata chosenMetadata, SavedGameMetadataUpdate metadataUpdate, byte[] updatedData);
    }
}
