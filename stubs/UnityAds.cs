// Stand-in for Unity Ads (UnityEngine.Advertisements): the ad service can't be had here, so an ad
// "plays" by a line on the console. Only the members that src/ calls.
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
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static string gameId;

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
            Console.WriteLine("Unity Ads: started with game " + gameId + ", test mode " + testMode);
        }

        /// <summary>
        /// True once started with a game id; no load needs a network here.
        /// </summary>
        public static bool IsReady()
        {
            return !string.IsNullOrEmpty(gameId);
        }

        public static void Show(ShowOptions options)
        {
            Show("default", options);
        }

        /// <summary>
        /// Plays the placement's ad to its end when ready, else fails.
        /// </summary>
        public static void Show(string placementId, ShowOptions options)
        {
            if (IsReady())
            {
                Console.WriteLine("Unity Ads: " + placementId + " ad played");
                options.resultCallback(ShowResult.Finished);
            }
            else
            {
                options.resultCallback(ShowResult.Failed);
            }
        }
    }
}
