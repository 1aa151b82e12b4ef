using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Google Play Games saved game client.  This allows developers to store saved state data
    /// directly in the player's Drive.
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary>
        /// Opens a saved game.
        /// 
        /// If conflicts are detected, they will be resolved using the specified
        /// ConflictResolutionStrategy.
        /// </summary>
        /// <param name="filename">The name of the file to open or create.</param>
        /// <param name="source">Specifies whether to check the cache, or go directly to the network.</param>
        /// <param name="resolutionStrategy">If there is a conflict, it will be automatically resolved using this strategy.</param>
        /// <param name="callback">The callback to invoke with the opened ISavedGameMetadata and the string that 
        ///     indicates the status of the operation.</param>
        void OpenWithAutomaticConflictResolution(
                string filename,
                DataSource source,
                ConflictResolutionStrategy resolutionStrategy,
                Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Opens a saved game.
        ///
        /// If conflicts are detected, the conflictCallback will be invoked with the
        /// information necessary to resolve the conflict.  The prefetchDataOnConflict
        /// gives hints to the platform that it should request the data for both the
        /// unmerged and original saved games.  The saved game passed into
        /// the callback will already have had the ReadBinaryAsync invoked (so the methods
        /// on the ISavedGame object and the data buffer will be populated).
        /// If this is not specified, the callback will need to invoke ReadBinaryAsync on the
        /// provided metadata object.
        /// </summary>
        /// <param name="filename">The name of the file to open or create.</param>
        /// <param name="source">Specifies whether to check the cache, or go directly to the network.</param>
        /// <param name="prefetchDataOnConflict">If the underlying implementation should prefetch data on conflict.</param>
        /// <param name="conflictCallback">Callback invoked when there is a conflict.</param>
        /// <param name="completedCallback">Callback invoked when the process is complete.</param>
        void OpenWithManualConflictResolution(
                string filename,
                DataSource source,
                bool prefetchDataOnConflict,
                ConflictCallback conflictCallback,
                Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        /// <summary>
        /// Reads the binary data associated with a open saved game, i.e. the metadata is already opened.
        /// </summary>
        /// <param name="metadata">The metadata of the saved game already opened.</param>
        /// <param name="completedCallback">Callback invoked when the read is complete.</param>
        void ReadBinaryData(ISavedGameMetadata metadata,
                Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// Shows the select saved game UI.
        /// </summary>
        /// <returns>The UI asynchronously.</returns>
        /// <param name="uiTitle">A String to show as the title of this Activity.</param>
        /// <param name="maxDisplayedSavedGames">Maximum number of saved games to show at once.</param>
        /// <param name="showCreateSaveUI">If set to <c>true</c> show create save User Interface.</param>
        /// <param name="showDeleteSaveUI">If set to <c>true</c> show delete save User Interface.</param>
        /// <param name="callback">Callback invoked with status and the selected saved game.</param>
        void ShowSelectSavedGameUI(string uiTitle,
                uint maxDisplayedSavedGames,
                bool showCreateSaveUI,
                bool showDeleteSaveUI,
                Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        ///  Update the metadata and data associated with an open saved game.
        /// </summary>
        /// <returns>The save asynchronously.</returns>
        /// <param name="metadata">The source saved game metadata.</param>
        /// <param name="updateForMetadata">Metadata to update in the generate ISavedGameMetadata.</param>
        /// <param name="updatedBinaryData">New binary data for the saved game.</param>
        /// <param name="callback">The ISavedGameMetadata that was saved, and its status.</param>
        void CommitUpdate(ISavedGameMetadata metadata,
                SavedGameMetadataUpdate updateForMetadata,
                byte[] updatedBinaryData,
                Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Gets all the saved games stored on the Drive for the player.
        /// </summary>
        /// <returns>matching saved games asynchronously.</returns>
        /// <param name="source">Source.</param>
        /// <param name="callback">Callback invoked with the metadata and status.</param>
        void FetchAllSavedGames(DataSource source, 
                Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Deletes the specified save.
        /// </summary>
        /// <param name="metadata">Delete the saved game metadata.</param>
        void Delete(ISavedGameMetadata metadata);
    }
}
