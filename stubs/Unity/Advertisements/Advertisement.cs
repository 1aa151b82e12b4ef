// Stand-in for Unity Ads (UnityEngine.Advertisements): after Initialize every placement is ready, and
// an ad shows at once and is watched to the end (ShowResult.Finished).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        private static string gameId;

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
            Console.WriteLine("[Ads] initialized for game " + gameId);
        }

        /// <summary>
        /// A placement is ready once the ads are initialized.
        /// </summary>
        public static bool IsReady(string placementId)
        {
            return gameId != null;
        }

        /// <summary>
        /// Shows the placement's ad at once and reports the result to the options' callback:
        /// Finished when initialized, Failed before.
        /// </summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = gameId != null ? ShowResult.Finished : ShowResult.Failed;
            Console.WriteLine("[Ads] ad " + placementId + ": " + result);
            if (showOptions != null && showOptions.resultCallback != null)
            {
                showOptions.resultCallback(result);
            }
        }
    }
}
