// Stand-in for the Google Play Games plug-in's entry point (GooglePlayGames.PlayGamesPlatform) and its
// client configuration (GooglePlayGames.BasicApi.PlayGamesClientConfiguration with its Builder).
// Sign-in itself goes through UnityEngine.Social.localUser; this platform only keeps its configuration
// and records that it was activated.
using System;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static BasicApi.PlayGamesClientConfiguration configuration;
        private static PlayGamesPlatform instance;

        private readonly BasicApi.PlayGamesClientConfiguration config;

        private PlayGamesPlatform(BasicApi.PlayGamesClientConfiguration config)
        {
            this.config = config;
        }

        /// <summary>
        /// Prints the platform's steps when set.
        /// </summary>
        public static bool DebugLogEnabled { get; set; }

        /// <summary>
        /// Keeps the configuration for the platform that Activate creates.
        /// </summary>
        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration)
        {
            PlayGamesPlatform.configuration = configuration;
            if (DebugLogEnabled)
            {
                Console.WriteLine("[PlayGames] configuration set");
            }
        }

        /// <summary>
        /// Creates the platform once (with the configuration given to InitializeInstance, or the
        /// default one) and returns it; later calls return the same platform.
        /// </summary>
        public static PlayGamesPlatform Activate()
        {
            if (instance == null)
            {
                instance = new PlayGamesPlatform(configuration ?? new BasicApi.PlayGamesClientConfiguration.Builder().Build());
                if (DebugLogEnabled)
                {
                    Console.WriteLine("[PlayGames] platform activated");
                }
            }
            return instance;
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public sealed class PlayGamesClientConfiguration
    {
        private PlayGamesClientConfiguration()
        {
        }

        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
