// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no network; every placement is
// ready and Show plays the ad to its end, reporting Finished. Only a test sets another result.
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
        /// <summary>
        /// What the next ad reports; a test may set Skipped or Failed.
        /// </summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad: " + placementId + " played, " + result);
            options.resultCallback(result);
        }
    }
}
